/*
 * Exception type raised by the data-access layer, carrying two optional extras besides the message
 * and inner exception: a flag about ODBC availability that defaults to true, and a numeric error
 * code that defaults to 0.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public class DataAccessException : CommonException
    {
        public DataAccessException() : this("RSP Data accessing exception") { }
        public DataAccessException(string message) : this(message, null) { }
        public DataAccessException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Stays true unless the (message, bool) constructor or the setter changes it.
        /// </summary>
        private bool existOdbc = true;
        public DataAccessException(string message, bool existOdbc) : this(message)
        {
            this.existOdbc = existOdbc;
        }

        public bool ExistOdbc
        {
            get
            {
                return this.existOdbc;
            }
            set
            {
                this.existOdbc = value;
            }
        }

        private int errorCode = 0;
        /// <summary>
        /// Chains through the three-argument constructor with no inner exception, so both the
        /// message and the code reach the base.
        /// </summary>
        public DataAccessException(string message, int errCode) : this(message, null, errCode)
        {

        }

        public DataAccessException(string message, Exception innerException, int errCode) : this(message, innerException)
        {
            this.errorCode = errCode;
        }

        public int ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }


    }
}
