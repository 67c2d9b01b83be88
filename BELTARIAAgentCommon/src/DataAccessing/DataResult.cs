/*
 * Result wrappers handed back by DataAccesser, one per kind of execution, which turn what came
 * back into XML text on demand. FetchData fills Xml: the data-set and reader results write one
 * Result element of Type Data per non-empty result set, each Row numbered from 1 with a Column
 * element per field, then a Message result when Message is not blank; the non-query result writes
 * only the Message result with its affected row count. Disposing a result releases the DataSet or
 * reader it holds.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Xml;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public abstract class DataResult : IDisposable
    {
        private string message = string.Empty;
        protected string xml = string.Empty;
        /// <summary>
        /// Counts every row written by FormatResult or FormatDataSet on this object; nothing resets
        /// it, so calling FetchData twice on a data-set result counts its rows twice.
        /// </summary>
        protected int selectedRowCount = 0;
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public string Xml
        {
            get
            {
                return this.xml;
            }
        }

        public int SelectedRowCount
        {
            get
            {
                return this.selectedRowCount;
            }
        }

        /// <summary>
        /// Drives the Status attribute, Successful or Failed, in the XML.
        /// </summary>
        public abstract bool Success
        {
            get;
        }

        public void FetchData()
        {
            this.FetchData(false);
        }

        public abstract void FetchData(bool isStructural);


        #region IDisposable Members
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed cleanup runs only from Dispose(); the finalizer path runs just the unmanaged
        /// part, and the flag makes repeated calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    DisposeManagedResources();
                }

                // Call the appropriate methods to clean up 
                // unmanaged resources here.
                // If disposing is false, 
                // only the following code is executed.
                DisposeUnmanagedResources();

                // Note disposing has been done.
                this.disposed = true;
            }
        }

        protected virtual void DisposeManagedResources()
        {
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }

        ~DataResult()
        {
            Dispose(false);
        }


        #endregion IDisposable Members

        /// <summary>
        /// -1 means no return value; results that hold a return parameter override it.
        /// </summary>
        public virtual int ReturnValue
        {
            get { return -1; }
        }


        /// <summary>
        /// Walks every result set of a forward-only reader, so a call consumes it and a second call
        /// finds no rows. Values become text by type: DateTime through
        /// DateUtility.ToLocalInternalString, decimal, double and float with the invariant culture
        /// so 0.23 never becomes 0,23, and anything else through ToString, which gives an empty
        /// string for DBNull. Column names and values are XML-escaped; the type name from
        /// GetDataTypeName is written as is.
        /// </summary>
        protected StringBuilder FormatResult(bool isStructural, System.Data.IDataReader reader)
        {
            StringBuilder result = new StringBuilder();

            do
            {
                int rowNo = 0;
                StringBuilder rowsInfo = new StringBuilder();

                bool hasResult = false;

                while (reader.Read())
                {
                    hasResult = true;
                    int columnCount = reader.FieldCount;
                    // Read a row from the cache
                    string rowInfo = "";
                    for (int j = 0; j < columnCount; j++)
                    {
                        object obj = reader[j];

                        string resultIndicator = string.Empty;

                        if (obj is DateTime)
                        {
                            resultIndicator = DateUtility.ToLocalInternalString((DateTime)obj);
                        }
                        else if (obj is decimal)
                        {
                            resultIndicator = ((decimal)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (obj is double)
                        {
                            resultIndicator = ((Double)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (obj is float)
                        {
                            resultIndicator = ((float)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            resultIndicator = obj.ToString();
                        }

                        rowInfo
                                += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>",
                                                    System.Security.SecurityElement.Escape(reader.GetName(j)), 
                                                    reader.GetDataTypeName(j), 
                                                    System.Security.SecurityElement.Escape(resultIndicator));
                    }
                    // For a row with Id = 5 and Name = "A&B" this appends <Row Id="1"> holding one
                    // Column element per field, the second with the value A&amp;B; rowNo restarts
                    // at 1 for each result set.
                    rowsInfo.AppendLine(
                                    string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", ++rowNo, rowInfo.Trim()));
                    ++selectedRowCount;
                }

                // A result set with no rows emits nothing, not even an empty Result element.
                if (hasResult)
                {
                    result.AppendLine(
                        string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>",
                            this.Success ? "Successful" : "Failed", rowsInfo.ToString().Trim())
                                      );
                }


            } while (reader.NextResult());

            // Rating and AffectedRows are always written empty in this message block.
            if (message.Trim() != string.Empty)
            {
                result.Append(
                    string.Format(
                    "\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">"
                    + "\r\n    <Message>{2}</Message>"
                    + "\r\n    <AffectedRows>{3}</AffectedRows>"
                    + "\r\n</Result>", this.Success ? "Successful" : "Failed", string.Empty,                           
                           System.Security.SecurityElement.Escape(this.message),
                           string.Empty));
            }

            return result;
        }

        /// <summary>
        /// Same XML shape as FormatResult but read from a filled DataSet, one table per result set;
        /// the Type attribute is the .NET type name, such as Int32 or String, instead of the
        /// provider's name. A null DataSet yields an empty builder and skips the message block too.
        /// </summary>
        protected StringBuilder FormatDataSet(bool isStructural, DataSet dataset)
        {
            StringBuilder result = new StringBuilder();

            if (dataset == null) return result;

            //Each DataTable represents a result
            foreach (DataTable table in dataset.Tables)
            {
                StringBuilder rowsInfo = new StringBuilder();

                int rowNo = 0;

                bool hasResult = false;

                foreach (DataRow dataRow in table.Rows)
                {
                    hasResult = true;

                    string rowInfo = "";

                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        object obj = dataRow[j];
                        string resultIndicator = string.Empty;

                        if (obj is DateTime)
                        {
                            resultIndicator = DateUtility.ToLocalInternalString((DateTime)obj);
                        }
                        else if (obj is decimal)
                        {
                            resultIndicator = ((decimal)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (obj is double)
                        {
                            resultIndicator = ((Double)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (obj is float)
                        {
                            resultIndicator = ((float)obj).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            resultIndicator = obj.ToString();
                        }

                        rowInfo
                                += string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>",
                                                    System.Security.SecurityElement.Escape(table.Columns[j].ColumnName),
                                                    table.Columns[j].DataType.Name,
                                                    System.Security.SecurityElement.Escape(resultIndicator));
                    }

                    rowsInfo.AppendLine(
                                    string.Format("\r\n<Row Id=\"{0}\">    \r\n\t{1}\r\n</Row>", ++rowNo, rowInfo.Trim()));
                    ++selectedRowCount;
                }

                if (hasResult)
                {
                    result.AppendLine(
                        string.Format("\r\n<Result Status=\"{0}\" Type=\"Data\">    \r\n\t{1}\r\n</Result>",
                            this.Success ? "Successful" : "Failed", rowsInfo.ToString().Trim())
                                      );
                }
            }

            if (message.Trim() != string.Empty)
            {
                result.Append(
                    string.Format(
                    "\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">"
                    + "\r\n    <Message>{2}</Message>"
                    + "\r\n    <AffectedRows>{3}</AffectedRows>"
                    + "\r\n</Result>", this.Success ? "Successful" : "Failed", string.Empty,                           
                           System.Security.SecurityElement.Escape(this.message),
                           string.Empty));
            }

            return result;
        }
    }



    /// <summary>
    /// Result of ExecuteDataSet: the filled DataSet plus the first ReturnValue parameter, if any.
    /// </summary>
    public class DataSetResult : DataResult
    {
        private DataSet dataset = null;
        private DbParameter returnParameter = null;

        public DataSet Dataset
        {
            get
            {
                return this.dataset;
            }
            set
            {
                this.dataset = value;
            }
        }


        /// <summary>
        /// Always true; failures in ExecuteDataSet surface as DataAccessException instead of a
        /// failed result.
        /// </summary>
        public override bool Success
        {
            get
            {
                return true;
            }
        }

        internal DbParameter ReturnParameter
        {
            get
            {
                return returnParameter;
            }
            set
            {
                returnParameter = value;
            }
        }


        /// <summary>
        /// -1 when there is no return parameter or its Value is null; otherwise Convert.ToInt32, so
        /// a numeric value of another type such as long or decimal is converted.
        /// </summary>
        public override int ReturnValue
        {
            get
            {
                if (null == returnParameter || null == returnParameter.Value)
                    return -1;
                return Convert.ToInt32(returnParameter.Value);
            }
        }

        public override void FetchData(bool isStructural)
        {
            this.xml = FormatDataSet(isStructural, this.dataset).ToString();
        }


        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            if (null != this.dataset)
                this.dataset.Dispose();
        }

    }
    /// <summary>
    /// Result of ExecuteNonQueryScript; AffectedRows holds ExecuteNonQuery's count, or 0 when the
    /// script was empty.
    /// </summary>
    public class NonQueryDataResult : DataResult
    {
        private int affectedRows = 0;

        public int AffectedRows
        {
            get
            {
                return this.affectedRows;
            }
            set
            {
                this.affectedRows = value;
            }
        }


        public override bool Success
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always writes the Message result, even when Message is empty, with Rating left empty;
        /// for 3 affected rows and no message it gives Status Successful, an empty Message and
        /// AffectedRows 3.
        /// </summary>
        public override void FetchData(bool isStructural)
        {
            this.xml =
                string.Format(
                    "\r\n" +
                    "<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">"
                    + "\r\n    <Message>{2}</Message>"
                    + "\r\n    <AffectedRows>{3}</AffectedRows>"
                    + "\r\n</Result>"
                    ,
                    this.Success ? "Successful" : "Failed", string.Empty,

                           System.Security.SecurityElement.Escape(this.Message),
                           this.affectedRows);
        }
    }
    /// <summary>
    /// Result of ExecuteQueryScript, holding the live reader returned by the command.
    /// </summary>
    public class QueryDataResult : DataResult
    {
        private System.Data.IDataReader reader = null;

        public System.Data.IDataReader Reader
        {
            get
            {
                return this.reader;
            }
            set
            {
                this.reader = value;
            }
        }

        /// <summary>
        /// True whenever a reader was assigned, whether or not it has rows.
        /// </summary>
        public override bool Success
        {
            get
            {
                return null != this.reader;
            }
        }

        public override void FetchData(bool isStructural)
        {
            this.xml = FormatResult(isStructural, this.reader).ToString();
        }


        /// <summary>
        /// Disposing the result disposes the reader, so FetchData has to run before disposal.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // Call Dispose method of each managed resources.
            if (null != this.reader)
                this.reader.Dispose();
        }

    }


    /// <summary>
    /// Non-query result that also carries a return parameter.
    /// </summary>
    public class NonQueryProcedureDataResult : NonQueryDataResult
    {
        private DbParameter returnParameter = null;

        internal DbParameter ReturnParameter
        {
            get
            {
                return returnParameter;
            }
            set
            {
                returnParameter = value;
            }
        }


        /// <summary>
        /// Unlike DataSetResult, this unboxes Value directly, so it must be a boxed int; any other
        /// type, DBNull included, throws InvalidCastException.
        /// </summary>
        public override int ReturnValue
        {
            get
            {
                if (null == returnParameter || null == returnParameter.Value)
                    return -1;
                return (int)returnParameter.Value;
            }
        }
    }
}
