/*
 * Describes which setups a task applies to: version ranges for B1, the company database, EWA/RSP
 * and HANA; lists of DB types, operating systems and localizations; and two installation-type
 * flags. Mapping attributes tie it to the [Validity] table, with TaskID marked unique. LoadFromXml
 * reads the values from a Validity XML element and ToXml writes them back, using the same element
 * and attribute paths in both directions. Copy and Equals cover the same set of values, and both
 * leave out TaskID, so entities belonging to different tasks can be copied from one another and
 * compare equal.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using BELTARIA.Agent.Common.ORMapping;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Valitdity entity. Step: create object, set task id, set properties, validate, save.
    /// </summary>
    [Serializable]
    [EntityMapping("[Validity]")]
    public class ValidityEntity : DBEntity
    {
        #region - Private fields -

        /// <summary>
        /// Task ID.
        /// </summary>
        private int taskID = 0;

        /// <summary>
        /// VersionFrom of B1 version.
        /// </summary>
        private string b1VersionFrom = null;

        /// <summary>
        /// VersionTo of B1 version.
        /// </summary>
        private string b1VersionTo = null;

        /// <summary>
        /// DBType list.
        /// </summary>
        private List<string> dbTypeList = new List<string>();

        /// <summary>
        /// VersionFrom of company database version.
        /// </summary>
        private string companyVersionFrom = null;

        /// <summary>
        /// VersionTo of company database version.
        /// </summary>
        private string companyVersionTo = null;

        /// <summary>
        /// VersionFrom of ewa version.
        /// </summary>
        private string ewaVersionFrom = string.Empty;

        /// <summary>
        /// VersionTo of ewa version.
        /// </summary>
        private string ewaVersionTo = string.Empty;

        /// <summary>
        /// VersionFrom of hana making version.
        /// </summary>
        private string hanaVersionFrom = string.Empty;

        /// <summary>
        /// VersionTo of hana making version.
        /// </summary>
        private string hanaVersionTo = string.Empty;

        /// <summary>
        /// OS version list.
        /// </summary>
        private List<string> operatingSystemList = new List<string>();

        /// <summary>
        /// Localization list.
        /// </summary>
        private List<string> localizationList = new List<string>();

        /// <summary>
        /// B1OnDemand
        /// </summary>
        private int b1OnDemand = 1;

        /// <summary>
        /// B1OnPremise
        /// </summary>
        private int b1OnPremise = 1;

        #endregion

        #region - Public properties -

        /// <summary>
        /// Task ID.
        /// </summary>
        [Unique()]
        [PropertyMapping("[TaskID]", System.Data.DbType.Int32)]
        public int TaskID
        {
            // TaskID is the only property marked Unique. Copy and Equals both ignore it.
            get { return taskID; }
            set { this.UpdateProperty<int>("taskID", value); }
        }

        /// <summary>
        /// B1 minimum version.
        /// </summary>
        [PropertyMapping("[B1VersionFrom]", System.Data.DbType.String)]
        public string B1VersionFrom
        {
            get { return b1VersionFrom; }
            set { this.UpdateProperty<string>("b1VersionFrom", value); }
        }

        /// <summary>
        /// B1 maximum version.
        /// </summary>
        [PropertyMapping("[B1VersionTo]", System.Data.DbType.String)]
        public string B1VersionTo
        {
            get { return b1VersionTo; }
            set { this.UpdateProperty<string>("b1VersionTo", value); }
        }

        /// <summary>
        /// DB type list.
        /// </summary>
        [PropertyMapping("[DbTypeList]", System.Data.DbType.String)]
        public List<string> DbTypeList
        {
            // The list is mapped to a single String column, as its mapping attribute declares.
            get { return dbTypeList; }
            set { this.UpdateProperty<string>("dbTypeList", value); }
        }

        /// <summary>
        /// Company database minimum version.
        /// </summary>
        [PropertyMapping("[CompanyVersionFrom]", System.Data.DbType.String)]
        public string CompanyVersionFrom
        {
            get { return companyVersionFrom; }
            set { this.UpdateProperty<string>("companyVersionFrom", value); }
        }

        /// <summary>
        /// Company database maximum version.
        /// </summary>
        [PropertyMapping("[CompanyVersionTo]", System.Data.DbType.String)]
        public string CompanyVersionTo
        {
            get { return companyVersionTo; }
            set { this.UpdateProperty<string>("companyVersionTo", value); }
        }

        /// <summary>
        /// Rsp minimum version.
        /// </summary>
        [PropertyMapping("[EWAVersionFrom]", System.Data.DbType.String)]
        public string EWAVersionFrom
        {
            // LoadFromXml fills this from an EWAVersion or an RSPVersion element, but ToXml writes
            // it only under RSPVersion.
            get { return ewaVersionFrom; }
            set { this.UpdateProperty<string>("ewaVersionFrom", value); }
        }

        /// <summary>
        /// EWA maximum version.
        /// </summary>
        [PropertyMapping("[EWAVersionTo]", System.Data.DbType.String)]
        public string EWAVersionTo
        {
            get { return ewaVersionTo; }
            set { this.UpdateProperty<string>("ewaVersionTo", value); }
        }

        /// <summary>
        /// Hana minimum version.
        /// </summary>
        [PropertyMapping("[HanaVersionFrom]", System.Data.DbType.String)]
        public string HanaVersionFrom
        {
            get { return hanaVersionFrom; }
            set { this.UpdateProperty<string>("hanaVersionFrom", value); }
        }

        /// <summary>
        /// Hana maximum version.
        /// </summary>
        [PropertyMapping("[HanaVersionTo]", System.Data.DbType.String)]
        public string HanaVersionTo
        {
            get { return hanaVersionTo; }
            set { this.UpdateProperty<string>("hanaVersionTo", value); }
        }

        /// <summary>
        /// OS version list.
        /// </summary>
        [PropertyMapping("[OperatingSystemList]", System.Data.DbType.String)]
        public List<string> OperatingSystemList
        {
            get { return operatingSystemList; }
            set { this.UpdateProperty<string>("operatingSystemList", value); }
        }

        /// <summary>
        /// Localization list.
        /// </summary>
        [PropertyMapping("[LocalizationList]", System.Data.DbType.String)]
        public List<string> LocalizationList
        {
            get { return localizationList; }
            set { this.UpdateProperty<string>("localizationList", value); }
        }

        /// <summary>
        /// b1OnDemand
        /// </summary>
        [PropertyMapping("[B1OnDemand]", System.Data.DbType.Int32)]
        public int B1OnDemand
        {
            // Defaults to 1. LoadFromXml writes the field directly with int.TryParse, bypassing
            // this setter.
            get { return b1OnDemand; }
            set { this.UpdateProperty<int>("b1OnDemand", value); }
        }

        /// <summary>
        /// B1 on premise
        /// </summary>
        [PropertyMapping("[B1OnPremise]", System.Data.DbType.Int32)]
        public int B1OnPremise
        {
            get { return b1OnPremise; }
            set { this.UpdateProperty<int>("b1OnPremise", value); }
        }

        #endregion

        #region - Static methods -

        /// <summary>
        /// Builds a new entity from other's values. TaskID is not copied, so the copy keeps 0 until
        /// one is set. other must not be null, because its lists are read at once.
        /// </summary>
        public static ValidityEntity Copy(ValidityEntity other)
        {
            ValidityEntity validity = new ValidityEntity();

            // A list is copied item by item only when other's list has entries. When the source is
            // empty, the copy keeps its own empty default list, so the copy never shares a list
            // object with other.
            if (other.DbTypeList.Count > 0)
            {
                validity.DbTypeList = new List<string>();
                foreach (var item in other.DbTypeList)
                    validity.DbTypeList.Add(item);
            }

            if (other.OperatingSystemList.Count > 0)
            {
                validity.OperatingSystemList = new List<string>();
                foreach (var item in other.OperatingSystemList)
                    validity.OperatingSystemList.Add(item);
            }

            if (other.LocalizationList.Count > 0)
            {
                validity.LocalizationList = new List<string>();
                foreach (var item in other.LocalizationList)
                    validity.LocalizationList.Add(item);
            }

            validity.B1VersionFrom = other.B1VersionFrom;
            validity.B1VersionTo = other.B1VersionTo;
            validity.CompanyVersionFrom = other.CompanyVersionFrom;
            validity.CompanyVersionTo = other.CompanyVersionTo;
            validity.EWAVersionFrom = other.EWAVersionFrom;
            validity.EWAVersionTo = other.EWAVersionTo;
            validity.HanaVersionFrom = other.HanaVersionFrom;
            validity.HanaVersionTo = other.HanaVersionTo;
            // The installation-type fields are assigned directly, while the version strings above
            // go through their properties.
            validity.b1OnDemand = other.b1OnDemand;
            validity.b1OnPremise = other.b1OnPremise;

            return validity;
        }
        #endregion

        #region - Public methods -

        /// <summary>
        /// Compares every value except TaskID and returns false for null. This is an overload
        /// taking ValidityEntity and does not override object.Equals, so code that calls
        /// Equals(object) does not reach it.
        /// </summary>
        public bool Equals(ValidityEntity other)
        {
            if (other == null)
                return false;

            // Each list is compared as a collection in any order: the counts must match, and every
            // item of other must appear in this list. For example, [A, B] and [B, A] are equal,
            // while [A, B] and [A, C] differ because of C.
            if (this.DbTypeList.Count != other.DbTypeList.Count)
                return false;

            for (int i = 0; i < this.DbTypeList.Count; i++)
            {
                if (!this.DbTypeList.Contains(other.DbTypeList[i]))
                    return false;
            }

            if (this.OperatingSystemList.Count != other.OperatingSystemList.Count)
                return false;

            for (int i = 0; i < this.OperatingSystemList.Count; i++)
            {
                if (!this.OperatingSystemList.Contains(other.OperatingSystemList[i]))
                    return false;
            }

            if (this.LocalizationList.Count != other.LocalizationList.Count)
                return false;

            for (int i = 0; i < this.LocalizationList.Count; i++)
            {
                if (!this.LocalizationList.Contains(other.LocalizationList[i]))
                    return false;
            }

            // Version strings are compared with ==, so case and surrounding spaces count, and null
            // differs from an empty string.
            if (this.B1VersionFrom != other.B1VersionFrom)
                return false;
            if (this.B1VersionTo != other.B1VersionTo)
                return false;
            if (this.CompanyVersionFrom != other.CompanyVersionFrom)
                return false;
            if (this.CompanyVersionTo != other.CompanyVersionTo)
                return false;
            if (this.EWAVersionFrom != other.EWAVersionFrom)
                return false;
            if (this.EWAVersionTo != other.EWAVersionTo)
                return false;
            if (this.HanaVersionFrom != other.HanaVersionFrom)
                return false;
            if (this.HanaVersionTo != other.HanaVersionTo)
                return false;
            if (this.b1OnDemand != other.b1OnDemand)
                return false;
            if (this.b1OnPremise != other.b1OnPremise)
                return false;

            return true;
        }

        /// <summary>
        /// Reads a node shaped like the Validity element ToXml writes, with all paths relative to
        /// xmlNode. A null node leaves the entity unchanged, and a missing element or attribute
        /// leaves its current value in place.
        /// </summary>
        public override void LoadFromXml(XmlNode xmlNode)
        {
            if (xmlNode == null)
                return;

            // Items are appended to the existing lists rather than replacing them, so loading
            // twice into the same entity repeats entries.
            XmlNodeList nodeList = xmlNode.SelectNodes("DbTypes/DbType");
            foreach (XmlNode node in nodeList)
                this.DbTypeList.Add(node.InnerText);

            nodeList = xmlNode.SelectNodes("OSs/OS");
            foreach (XmlNode node in nodeList)
                this.OperatingSystemList.Add(node.InnerText);

            nodeList = xmlNode.SelectNodes("Localizations/Localization");
            foreach (XmlNode node in nodeList)
                this.LocalizationList.Add(node.InnerText);

            XmlNode versionFromNode = null;
            XmlNode eleanVersionFromNode = null;
            XmlNode hanaVersionFromNode = null;

            // Attribute values are trimmed, so " 9.0 " is stored as "9.0".
            versionFromNode = xmlNode.SelectSingleNode("B1Version/Version/@From");
            if (versionFromNode != null)
                this.B1VersionFrom = versionFromNode.InnerText.Trim();

            versionFromNode = xmlNode.SelectSingleNode("B1Version/Version/@To");
            if (versionFromNode != null)
                this.B1VersionTo = versionFromNode.InnerText.Trim();

            versionFromNode = xmlNode.SelectSingleNode("CmpDbVersion/Version/@From");
            if (versionFromNode != null)
                this.CompanyVersionFrom = versionFromNode.InnerText.Trim();

            versionFromNode = xmlNode.SelectSingleNode("CmpDbVersion/Version/@To");
            if (versionFromNode != null)
                this.CompanyVersionTo = versionFromNode.InnerText.Trim();

            eleanVersionFromNode = xmlNode.SelectSingleNode("EWAVersion/Version/@From");
            if (eleanVersionFromNode != null)
                this.EWAVersionFrom = eleanVersionFromNode.InnerText.Trim();

            eleanVersionFromNode = xmlNode.SelectSingleNode("EWAVersion/Version/@To");
            if (eleanVersionFromNode != null)
                this.EWAVersionTo = eleanVersionFromNode.InnerText.Trim();

            // RSPVersion is read after EWAVersion into the same fields, so when both are present
            // the RSPVersion values win. This is how the values written by ToXml under RSPVersion
            // come back.
            eleanVersionFromNode = xmlNode.SelectSingleNode("RSPVersion/Version/@From");
            if (eleanVersionFromNode != null)
                this.EWAVersionFrom = eleanVersionFromNode.InnerText.Trim();

            eleanVersionFromNode = xmlNode.SelectSingleNode("RSPVersion/Version/@To");
            if (eleanVersionFromNode != null)
                this.EWAVersionTo = eleanVersionFromNode.InnerText.Trim();

            hanaVersionFromNode = xmlNode.SelectSingleNode("HanaVersion/Version/@From");
            if (hanaVersionFromNode != null)
                this.HanaVersionFrom = hanaVersionFromNode.InnerText.Trim();

            hanaVersionFromNode = xmlNode.SelectSingleNode("HanaVersion/Version/@To");
            if (hanaVersionFromNode != null)
                this.HanaVersionTo = hanaVersionFromNode.InnerText.Trim();

            // The installation flags are attributes directly on InstallationTypes, unlike the
            // version ranges, which sit on a nested Version element.
            XmlNode installationNode = xmlNode.SelectSingleNode("InstallationTypes/@B1OnDemand");
            if (installationNode != null)
            {
                // int.TryParse writes straight into the field. On non-numeric text it stores 0,
                // not the default 1, and the failure is not reported.
                int.TryParse(installationNode.InnerText.Trim(), out this.b1OnDemand);
            }
            installationNode = xmlNode.SelectSingleNode("InstallationTypes/@B1OnPremise");
            if (installationNode != null)
            {
                int.TryParse(installationNode.InnerText.Trim(), out this.b1OnPremise);
            }
        }
        #endregion

        /// <summary>
        /// Convert to Xml.
        /// </summary>
        /// <returns>Xml in StringBuilder.</returns>
        public override StringBuilder ToXml()
        {
            // Writes the entity as one Validity element to an in-memory string and returns the
            // writer's buffer. The elements are written with the same paths LoadFromXml reads.
            using (StringWriter stringWriter = new StringWriter())
            {
                // The StringBuilder is taken inside both using blocks, before the XmlTextWriter
                // and then the StringWriter are disposed.
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                {

                    xmlTextWriter.WriteStartElement("Validity");
                    // An empty list produces no wrapper element. LoadFromXml then finds no items,
                    // so an empty list round-trips as empty.
                    if (dbTypeList.Count > 0)
                    {
                        xmlTextWriter.WriteStartElement("DbTypes");
                        foreach (string dbtype in this.DbTypeList)
                        {
                            xmlTextWriter.WriteElementString("DbType", dbtype);
                        }
                        xmlTextWriter.WriteEndElement();
                    }

                    if (this.OperatingSystemList.Count > 0)
                    {
                        xmlTextWriter.WriteStartElement("OSs");
                        foreach (string osVersion in this.OperatingSystemList)
                        {
                            xmlTextWriter.WriteElementString("OS", osVersion);
                        }
                        xmlTextWriter.WriteEndElement();
                    }

                    if (this.LocalizationList.Count > 0)
                    {
                        xmlTextWriter.WriteStartElement("Localizations");
                        foreach (string localization in this.LocalizationList)
                        {
                            xmlTextWriter.WriteElementString("Localization", localization);
                        }
                        xmlTextWriter.WriteEndElement();
                    }

                    // All four version blocks are always written, each as a Version child with
                    // From and To attributes, even when those values are empty.
                    xmlTextWriter.WriteStartElement("B1Version");
                    xmlTextWriter.WriteStartElement("Version");
                    // From is written before To, matching the @From and @To paths that LoadFromXml
                    // selects.
                    xmlTextWriter.WriteAttributeString("From", this.B1VersionFrom);
                    xmlTextWriter.WriteAttributeString("To", this.B1VersionTo);
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteStartElement("CmpDbVersion");
                    xmlTextWriter.WriteStartElement("Version");
                    xmlTextWriter.WriteAttributeString("From", this.CompanyVersionFrom);
                    xmlTextWriter.WriteAttributeString("To", this.CompanyVersionTo);
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteStartElement("RSPVersion");
                    xmlTextWriter.WriteStartElement("Version");
                    xmlTextWriter.WriteAttributeString("From", this.EWAVersionFrom);
                    xmlTextWriter.WriteAttributeString("To", this.EWAVersionTo);
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteStartElement("HanaVersion");
                    xmlTextWriter.WriteStartElement("Version");
                    xmlTextWriter.WriteAttributeString("From", this.HanaVersionFrom);
                    xmlTextWriter.WriteAttributeString("To", this.HanaVersionTo);
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteEndElement();

                    // Both installation flags are written as decimal text, which LoadFromXml
                    // parses back with int.TryParse.
                    xmlTextWriter.WriteStartElement("InstallationTypes");
                    xmlTextWriter.WriteAttributeString("B1OnDemand", this.b1OnDemand.ToString());
                    xmlTextWriter.WriteAttributeString("B1OnPremise", this.b1OnPremise.ToString());
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteEndElement();

                    // Flush pushes any buffered output into the StringWriter before its
                    // StringBuilder is returned, so the returned text holds the whole element.
                    xmlTextWriter.Flush();
                    return stringWriter.GetStringBuilder();
                }
            }
        }
    }
}
