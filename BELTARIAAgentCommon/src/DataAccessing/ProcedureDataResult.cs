/*
 * Exposes a stored procedure's return value with its query result, read from the return parameter
 * after the result reader is closed.
 */
using System.Data.Common;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public class ProcedureDataResult : QueryDataResult
    {
        internal System.Data.Common.DbParameter ReturnParameter { get { return this.returnParameter; } set { this.returnParameter = value; }  }
        public override int ReturnValue
        {
            get
            {
                    // ADO.NET fills return parameters only once the reader is closed, so closing
                    // must come first.
                    if (this.Reader != null)
                        this.Reader.Close();

                    // A missing parameter or null value yields -1.
                    if (returnParameter == null || returnParameter.Value == null)
                        return -1;
                    return (int)this.returnParameter.Value;
            }
        }
        private System.Data.Common.DbParameter returnParameter = null;
    }
}
