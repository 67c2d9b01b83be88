/*
 * Describes a backupable database row whose many backup settings live in plain fields and reach
 * storage only as one XML string. Reading BackupStrategy serialises the fields through
 * StrategyToXml and Strategy. Assigning it parses the text through XmlToStrategy and ReadStrategy
 * and overwrites the fields directly. Each of the four kinds Full, Diff, Delta and Instance has a
 * type, an enable flag and a BackupDate, and is written as a child element named after the kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using BELTARIA.Agent.Common.Entities;
using System.Xml.Linq;

namespace SeldeRex.Entities
{
    /// <summary>
    /// Base of the rows that stand for a database that can be backed up; the strategy itself is kept as XML in BackupStrategy.
    /// </summary>
    [Serializable]
    public class DBBackupEntity : DBEntity
    {
        private string dataBaseName;
        private string backupStrategy;
        protected string currentVersion;
        private bool dbccEnable;
        private StrategyType fullBackup;
        private StrategyType diffBackup;
        private StrategyType deltaBackup;
        private StrategyType instanceBackup;
        private bool fullBackupEnable;
        private bool diffBackupEnable;
        private bool deltaBackupEnable;
        private bool instanceBackupEnable;
        private bool instanceBackupDeleteBackups;
        private BackupDate fullBackupTime;
        private BackupDate diffBackupTime;
        private BackupDate deltaBackupTime;
        private BackupDate instanceBackupTime;
        private bool driverInstalled;
        private EnableZip fullBackupZip;
        private KillOtherSessions killOtherSessions;
        private bool performOnProductSchemasOnly;
        private ServerStatus serverStatus;
        private bool validateEnable;

        /// <summary>
        /// The settings properties all carry NonPersist; BackupStrategy is the one with a column
        /// mapping, so changes to them reach the row only through its XML.
        /// </summary>
        [NonPersist]
        public string DataBaseName
        {
            get { return dataBaseName; }
            set { UpdateProperty("dataBaseName", value); }
        }

        /// <summary>
        /// The backup settings below as one XML element, the form they are stored in, always built
        /// from the settings; setting it (as loading a row does) reads the settings back. The field
        /// keeps the text last set or sent over the wire (the console's proxy requires it), not read here.
        /// </summary>
        [PropertyMapping("[BackupStrategy]", DbType.String)]
        public string BackupStrategy
        {
            // The result is rebuilt on every read, so it reflects changes made through the
            // individual properties since the last assignment.
            get { return StrategyToXml(); }
            set
            {
                UpdateProperty("backupStrategy", value);
                // A null or empty value leaves every setting as it was; any other text is parsed
                // and replaces them.
                if (!string.IsNullOrEmpty(value))
                    XmlToStrategy(value);
            }
        }

        [NonPersist]
        public string CurrentVersion
        {
            get { return currentVersion; }
            set { UpdateProperty("currentVersion", value); }
        }

        [NonPersist]
        public bool DBCCEnable
        {
            get { return dbccEnable; }
            set { UpdateProperty("dbccEnable", value); }
        }

        [NonPersist]
        public StrategyType FullBackup
        {
            get { return fullBackup; }
            set { UpdateProperty("fullBackup", value); }
        }

        [NonPersist]
        public StrategyType DiffBackup
        {
            get { return diffBackup; }
            set { UpdateProperty("diffBackup", value); }
        }

        [NonPersist]
        public StrategyType DeltaBackup
        {
            get { return deltaBackup; }
            set { UpdateProperty("deltaBackup", value); }
        }

        [NonPersist]
        public StrategyType InstanceBackup
        {
            get { return instanceBackup; }
            set { UpdateProperty("instanceBackup", value); }
        }

        [NonPersist]
        public bool FullBackupEnable
        {
            get { return fullBackupEnable; }
            set { UpdateProperty("fullBackupEnable", value); }
        }

        [NonPersist]
        public bool DiffBackupEnable
        {
            get { return diffBackupEnable; }
            set { UpdateProperty("diffBackupEnable", value); }
        }

        [NonPersist]
        public bool DeltaBackupEnable
        {
            get { return deltaBackupEnable; }
            set { UpdateProperty("deltaBackupEnable", value); }
        }

        [NonPersist]
        public bool InstanceBackupEnable
        {
            get { return instanceBackupEnable; }
            set { UpdateProperty("instanceBackupEnable", value); }
        }

        [NonPersist]
        public bool InstanceBackupDeleteBackups
        {
            get { return instanceBackupDeleteBackups; }
            set { UpdateProperty("instanceBackupDeleteBackups", value); }
        }

        [NonPersist]
        public BackupDate FullBackupTime
        {
            get { return fullBackupTime; }
            set { UpdateProperty("fullBackupTime", value); }
        }

        [NonPersist]
        public BackupDate DiffBackupTime
        {
            get { return diffBackupTime; }
            set { UpdateProperty("diffBackupTime", value); }
        }

        [NonPersist]
        public BackupDate DeltaBackupTime
        {
            get { return deltaBackupTime; }
            set { UpdateProperty("deltaBackupTime", value); }
        }

        [NonPersist]
        public BackupDate InstanceBackupTime
        {
            get { return instanceBackupTime; }
            set { UpdateProperty("instanceBackupTime", value); }
        }

        [NonPersist]
        public bool DriverInstalled
        {
            get { return driverInstalled; }
            set { UpdateProperty("driverInstalled", value); }
        }

        [NonPersist]
        public EnableZip FullBackupZip
        {
            get { return fullBackupZip; }
            set { UpdateProperty("fullBackupZip", value); }
        }

        [NonPersist]
        public KillOtherSessions KillOtherSessions
        {
            get { return killOtherSessions; }
            set { UpdateProperty("killOtherSessions", value); }
        }

        [NonPersist]
        public bool PerformOnProductSchemasOnly
        {
            get { return performOnProductSchemasOnly; }
            set { UpdateProperty("performOnProductSchemasOnly", value); }
        }

        [NonPersist]
        public ServerStatus ServerStatus
        {
            get { return serverStatus; }
            set { UpdateProperty("serverStatus", value); }
        }

        [NonPersist]
        public bool ValidateEnable
        {
            get { return validateEnable; }
            set { UpdateProperty("validateEnable", value); }
        }

        private string StrategyToXml()
        {
            // For example, enabled full backups at 02:00 on Sundays give a Full child such as
            // Type="…" Enable="true" DayOfMonth="0" DayOfWeek="Sunday" Time="02:00"; booleans are
            // written as lowercase true or false and enums by their names, which the readers below
            // parse back.
            XElement root = new XElement("BackupStrategy",
                new XAttribute("DBCCEnable", dbccEnable),
                new XAttribute("ValidateEnable", validateEnable),
                new XAttribute("FullBackupZip", fullBackupZip),
                new XAttribute("KillOtherSessions", killOtherSessions),
                new XAttribute("PerformOnProductSchemasOnly", performOnProductSchemasOnly),
                new XAttribute("InstanceBackupDeleteBackups", instanceBackupDeleteBackups),
                Strategy("Full", fullBackup, fullBackupEnable, fullBackupTime),
                Strategy("Diff", diffBackup, diffBackupEnable, diffBackupTime),
                Strategy("Delta", deltaBackup, deltaBackupEnable, deltaBackupTime),
                Strategy("Instance", instanceBackup, instanceBackupEnable, instanceBackupTime));
            // DisableFormatting yields single-line XML with no indentation whitespace.
            return root.ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Strategy(string name, StrategyType type, bool enabled, BackupDate time)
        {
            XElement element = new XElement(name, new XAttribute("Type", type), new XAttribute("Enable", enabled));
            // A default BackupDate has a null TimeString, so a time that was never set writes only
            // Type and Enable, and ReadStrategy then restores the default date.
            if (time.TimeString != null)
            {
                element.Add(new XAttribute("DayOfMonth", time.DayOfMonth), new XAttribute("DayOfWeek", time.DayOfWeek),
                    new XAttribute("Time", time.TimeString ?? string.Empty));
            }
            return element;
        }

        /// <summary>
        /// Text that is not well-formed XML is ignored and every field keeps its value. Otherwise
        /// every setting is reassigned, bypassing UpdateProperty, and anything absent falls back to
        /// false or the enum default.
        /// </summary>
        private void XmlToStrategy(string xml)
        {
            XElement root;
            try
            {
                root = XElement.Parse(xml);
            }
            catch (System.Xml.XmlException)
            {
                return;
            }
            // A missing attribute casts to null and becomes false; a present value that XmlConvert
            // cannot read as a boolean, such as yes, throws a FormatException out of the setter.
            dbccEnable = (bool?)root.Attribute("DBCCEnable") ?? false;
            validateEnable = (bool?)root.Attribute("ValidateEnable") ?? false;
            // Enum.TryParse sets the field to the enum default when the attribute is missing or
            // names no member.
            Enum.TryParse((string)root.Attribute("FullBackupZip"), out fullBackupZip);
            Enum.TryParse((string)root.Attribute("KillOtherSessions"), out killOtherSessions);
            performOnProductSchemasOnly = (bool?)root.Attribute("PerformOnProductSchemasOnly") ?? false;
            instanceBackupDeleteBackups = (bool?)root.Attribute("InstanceBackupDeleteBackups") ?? false;
            ReadStrategy(root.Element("Full"), out fullBackup, out fullBackupEnable, out fullBackupTime);
            ReadStrategy(root.Element("Diff"), out diffBackup, out diffBackupEnable, out diffBackupTime);
            ReadStrategy(root.Element("Delta"), out deltaBackup, out deltaBackupEnable, out deltaBackupTime);
            ReadStrategy(root.Element("Instance"), out instanceBackup, out instanceBackupEnable, out instanceBackupTime);
        }

        /// <summary>
        /// The out values are reset first, so a missing child element yields a disabled kind with
        /// the default type and an unset time.
        /// </summary>
        private static void ReadStrategy(XElement element, out StrategyType type, out bool enabled, out BackupDate time)
        {
            type = default(StrategyType);
            enabled = false;
            time = default(BackupDate);
            if (element == null) return;
            Enum.TryParse((string)element.Attribute("Type"), out type);
            enabled = (bool?)element.Attribute("Enable") ?? false;
            // Day and time are read only when a Time attribute exists, matching the condition
            // under which Strategy writes them.
            if (element.Attribute("Time") != null)
            {
                DayOfWeek day;
                // An unreadable day leaves the default, DayOfWeek.Sunday.
                Enum.TryParse((string)element.Attribute("DayOfWeek"), out day);
                // A missing DayOfMonth becomes 0; a non-numeric one throws a FormatException.
                time = new BackupDate { DayOfMonth = (int?)element.Attribute("DayOfMonth") ?? 0, DayOfWeek = day, TimeString = (string)element.Attribute("Time") };
            }
        }
    }
}
