/*
 * Keeps the latest e-mail connection status and its time in a small XML file in a Config folder
 * one level above the application's base directory. The file is shared through a lazily created
 * Instance. Initialize sets the path and, if the file is absent, creates it with an empty History
 * root. UpdateStatus replaces the root's content with a single EmailConnectStatus element, and
 * LoadStatus reads the first child back. Both take the static lock and recreate the file first if
 * it has disappeared.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Utilities;

    public class EmailConnectionHistory
    {
        /// <summary>
        /// Guards creation of the shared instance and the load-modify-save steps in UpdateStatus
        /// and LoadStatus.
        /// </summary>
        private static readonly object lockobject = new object();
        private static EmailConnectionHistory instance;

        public static EmailConnectionHistory Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockobject)
                    {
                        instance = new EmailConnectionHistory();
                    }
                }

                return instance;
            }
        }

        public EmailConnectionHistory()
        {
            this.Initialize();
        }

        public string FilePath { get; private set; }

        public void UpdateStatus(ConnectionStatus status,DateTime dateTime)
        {
            lock (lockobject)
            {
                if (!File.Exists(this.FilePath))
                {
                    this.Initialize();
                }

                XDocument xdoc = XDocument.Load(this.FilePath);
                if (xdoc.Root != null)
                {
                    // RemoveAll drops the root's children and attributes, so the file holds one
                    // status element at a time rather than a growing history.
                    xdoc.Root.RemoveAll();
                    // The time is written as text from ToLocalInternalString, and LoadStatus turns
                    // it back into a DateTime with DateUtility.Parse.
                    xdoc.Root.Add(new XElement("EmailConnectStatus", new List<XAttribute> { new XAttribute("Status", status.ToString()), new XAttribute("Time", dateTime.ToLocalInternalString()) }));
                    xdoc.Save(this.FilePath);
                }
            }
        }

        public KeyValuePair<ConnectionStatus,DateTime> LoadStatus()
        {
            lock (lockobject)
            {
                if (!File.Exists(this.FilePath))
                {
                    this.Initialize();
                }

                XDocument xdoc = XDocument.Load(this.FilePath);
                if (xdoc.Root != null && xdoc.Root.Elements().Any())
                {
                    var node = xdoc.Root.Elements().FirstOrDefault();
                    if (node != null)
                    {
                        // These defaults stand when an attribute is missing. Enum.Parse throws on
                        // status text that is not a ConnectionStatus name.
                        ConnectionStatus status=ConnectionStatus.Unavailable;
                        DateTime dateTime=DateTime.Now;
                        foreach (var attribute in node.Attributes())
                        {
                            if (attribute.Name == "Status")
                            {
                                status = (ConnectionStatus)Enum.Parse(typeof(ConnectionStatus), attribute.Value);
                            }
                            else if (attribute.Name == "Time")
                            {
                                dateTime = DateUtility.Parse(attribute.Value);
                            }
                        }

                        return new KeyValuePair<ConnectionStatus, DateTime>(status, dateTime);
                    }
                }

                // An empty History root, as in a freshly created file, gives Unavailable with the
                // current time.
                return new KeyValuePair<ConnectionStatus, DateTime>(ConnectionStatus.Unavailable, DateTime.Now);
            }
        }

        private void Initialize()
        {
            // The Config folder is reached through "../Config" from the base directory.
            // XDocument.Save does not create folders, so that folder must already exist.
            this.FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Config", "EmailConnectionStatus.xml");
            if (!File.Exists(this.FilePath))
            {
                var xdoc = new XDocument(new XElement("History"));
                xdoc.Save(this.FilePath);
            }
        }
    }
}
