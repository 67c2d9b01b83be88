using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using WelriVel;

namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// Hands each result file to the parser for its kind and keeps one CustomerInfo per customer, so
    /// results of one customer are stored one at a time. A stored file is deleted; a file that could not
    /// be stored is moved to FailedTasksFolder.
    /// </summary>
    public class ResultProcessInfo : IDisposable
    {
        /// <summary>
        /// What the parsers know about one customer while they store one of its files.
        /// </summary>
        public class CustomerInfo
        {
            /// <summary>
            /// The file being stored and the master data rows the parser steps have found or written for
            /// it; each step reads what the steps before it set.
            /// </summary>
            public class ProcessedFile
            {
                public XmlDocument Document { get; set; }
                public string FilePath { get; set; }
                public S_CustomerMasterData CustomerMasterData { get; set; }
                public S_DatabaseServerMasterData DatabaseServerMasterData { get; set; }
                public S_DatabaseMasterData CurrentDatabaseMasterData { get; set; }
                public List<S_DatabaseMasterData> DatabaseMasterDatas { get; private set; }
                public S_TaskMasterData TaskMasterData { get; set; }
                public T_RawResult RawResult { get; set; }

                public ProcessedFile()
                {
                    DatabaseMasterDatas = new List<S_DatabaseMasterData>();
                }
            }

            public CustomerInfo(string key)
            {
                Key = key;
            }

            public string Key { get; private set; }

            public ProcessedFile CurrentlyProcessedFile { get; set; }

            /// <summary>
            /// Starts a new file from the result XML, keeping the path of the file being stored. The
            /// file record exists before the XML is parsed, so a caller that catches a parse error can
            /// clear its Document.
            /// </summary>
            public void InitializeCurrentlyProcessedFile(string xmlResult)
            {
                CurrentlyProcessedFile = new ProcessedFile { FilePath = CurrentlyProcessedFile != null ? CurrentlyProcessedFile.FilePath : null };
                XmlDocument document = new XmlDocument();
                document.LoadXmlContent(xmlResult);
                CurrentlyProcessedFile.Document = document;
            }

            public override string ToString()
            {
                return CurrentlyProcessedFile != null && CurrentlyProcessedFile.FilePath != null
                    ? string.Format("Customer [{0}] File [{1}]", Key, Path.GetFileName(CurrentlyProcessedFile.FilePath))
                    : string.Format("Customer [{0}]", Key);
            }
        }

        private readonly Dictionary<string, CustomerInfo> customers = new Dictionary<string, CustomerInfo>();
        private int working;

        /// <summary>
        /// Where files that could not be stored are moved; empty keeps them in place.
        /// </summary>
        public string FailedTasksFolder { get; set; }

        /// <summary>
        /// True while a file is being stored.
        /// </summary>
        public bool IsWorking
        {
            get { return Thread.VolatileRead(ref working) > 0; }
        }

        /// <summary>
        /// The customer a result belongs to: its system number and installation number.
        /// </summary>
        public static string GetCustomerKey(XmlDocument document)
        {
            XmlNode systemNumber = document.SelectSingleNode("Task/@SystemNumber");
            XmlNode installationNumber = document.SelectSingleNode("Task/SpecialInfo/InstallationNumber");
            return string.Format("{0}|{1}",
                systemNumber == null ? string.Empty : systemNumber.InnerText.Trim(),
                installationNumber == null ? string.Empty : installationNumber.InnerText.Trim());
        }

        /// <summary>
        /// Stores one result file: system status reports (category System), recordings (a RecordingFile
        /// column), health checks and healing, and any other task through the general parser.
        /// </summary>
        public void AddXML(string filePath)
        {
            Interlocked.Increment(ref working);
            try
            {
                bool stored = false;
                try
                {
                    string xmlResult = FileOperationUtility.Read(filePath);
                    XmlDocument document = new XmlDocument();
                    document.LoadXmlContent(xmlResult);

                    CustomerInfo ci = GetCustomerInfo(GetCustomerKey(document));
                    lock (ci)
                    {
                        ci.CurrentlyProcessedFile = new CustomerInfo.ProcessedFile { FilePath = filePath };
                        try
                        {
                            stored = ChooseParser(document).Process(xmlResult, ci);
                        }
                        finally
                        {
                            ci.CurrentlyProcessedFile = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(string.Format("Processing of result file [{0}] failed.", Path.GetFileName(filePath)), ex);
                }

                if (stored)
                {
                    FileOperationUtility.Delete(filePath);
                }
                else
                {
                    MoveToFailedTasks(filePath);
                }
            }
            finally
            {
                Interlocked.Decrement(ref working);
            }
        }

        /// <summary>
        /// Waits until the file being stored is done.
        /// </summary>
        public void FinishWorkInProgress()
        {
            while (IsWorking)
            {
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            lock (customers)
            {
                customers.Clear();
            }
        }

        internal static ILockingResultParser ChooseParser(XmlDocument document)
        {
            if (document.SelectSingleNode("Task/Steps/Step/Result/Row/Column[@Name = 'RecordingFile']") != null)
                return new RecordingResultParser();

            XmlNode category = document.SelectSingleNode("Task/@Category");
            switch (category == null ? string.Empty : category.InnerText.Trim())
            {
                case "System":
                    return new SSRResultParser();
                case "Healing":
                case "SpecificHealthCheck":
                case "GenericHealthCheck":
                    return new HealingResultParser();
                default:
                    return new GeneralResultParser();
            }
        }

        private CustomerInfo GetCustomerInfo(string key)
        {
            lock (customers)
            {
                CustomerInfo ci;
                if (!customers.TryGetValue(key, out ci))
                {
                    ci = new CustomerInfo(key);
                    customers.Add(key, ci);
                }
                return ci;
            }
        }

        private void MoveToFailedTasks(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(FailedTasksFolder) || !File.Exists(filePath))
                    return;
                string target = Path.Combine(FailedTasksFolder, Path.GetFileName(filePath));
                if (File.Exists(target))
                    File.Delete(target);
                FileOperationUtility.Move(filePath, target);
                LogManager.Logger.Warning(string.Format("Result file [{0}] moved to [{1}].", Path.GetFileName(filePath), FailedTasksFolder));
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Moving result file [{0}] failed.", Path.GetFileName(filePath)), ex);
            }
        }
    }
}
