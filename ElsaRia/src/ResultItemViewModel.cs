/*
 * Holds one row of the result grid as flat, settable values. ResultList's BindData fills these
 * through the properties, except the download size, which it writes straight into the internal
 * nullable field. BinaryFileNameAndSize joins the file name with FormatSize, which scales a byte
 * count into B, KB, MB or GB using powers of 1024.
 */
using System;
using System.Linq;
using System.Web;
using WelriVel;

namespace ElsaRia
{
    public class ResultItemViewModel
    {
        //Objects from the data model
        public S_CustomerMasterData Customer;
        public S_DatabaseMasterData Database;
        public S_TaskMasterData Task;
        public T_RawResult RawResult;

        //Data retrieved from the model 
        private string systemNumber;
        private string customerName;
        private string databaseName;
        private string taskName;
        private string taskGUID;
        private string category;
        private string resultStatus;
        private DateTime timestamp;
        private int id;
        private string binaryFileName;
        /// <summary>
        /// Internal and nullable so BindData can store a DATALENGTH result that is null when there
        /// are no binary bytes; BinaryDataSize reads null as 0.
        /// </summary>
        internal Int64? binaryDataSize;

        //Properties
        public string SystemNumber
        {
            get { return systemNumber; }
            set { systemNumber = value; }
        }
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }
        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }
        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }
        public string TaskGUID
        {
            get { return taskGUID; }
            set { taskGUID = value; }
        }
        public string Category
        {
            get { return category; }
            set { category = value; }
        }
        public string ResultStatus
        {
            get { return resultStatus; }
            set { resultStatus = value; }
        }
        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string BinaryFileName
        {
            get { return binaryFileName; }
            set { binaryFileName = value; }
        }
        public Int64 BinaryDataSize
        {
            get { return binaryDataSize == null ? 0 : (Int64)binaryDataSize; }
            set { binaryDataSize = value; }
        }
        public string BinaryFileNameAndSize
        {
            // Example: file "r.zip" with 1572864 bytes gives "r.zip (1.50 MB)"; a missing size
            // gives "r.zip (0 B)".
            get { return string.Format(@"{0} ({1})", binaryFileName, FormatSize(BinaryDataSize)); }
        }


        //Useful size constants
        public const long KB = 1024;
        /// <summary>
        /// Binary multiples: MB is 1048576 and GB is 1073741824 bytes, the thresholds FormatSize
        /// compares against from largest to smallest.
        /// </summary>
        public const long MB = KB * 1024;
        public const long GB = MB * 1024;

        //Format the size to display nicely (MB, GB etc.)
        public static string FormatSize(long size)
        {
            //Determine the best display
            if (size >= GB)
            {
                double gb = (double)size / GB;
                return string.Format(@"{0} GB", gb.ToString(@"0.00"));
            }
            else
            {
                if (size >= MB)
                {
                    double fMB = (double)size / MB;
                    return string.Format(@"{0} MB", fMB.ToString(@"0.00"));
                }
                else
                {
                    if (size >= KB)
                    {
                        // Example: 1536 bytes gives "1.50 KB". 1048575 bytes stays in this branch
                        // and prints "1024.00 KB", because the unit is chosen before ToString
                        // rounds, and the decimal separator follows the current culture.
                        double fKB = (double)size / KB;
                        return string.Format(@"{0} KB", fKB.ToString(@"0.00"));
                    }
                    else
                    {
                        // Below 1024, including zero and any negative size, the raw number is
                        // printed without decimals.
                        return (string.Format(@"{0} B", size));
                    }
                }
            }
        }
    }
}
