/*
 * Serves as the base class for objects kept as XML files in the configuration folder; subclasses
 * name the file and map their fields to and from the shared XmlDocument. Load reads the file and
 * then calls XmlToObject. Save first reloads the same file, runs ClearBeforeSave and ObjectToXml
 * on it, and then writes it back, so the file must already exist for either call.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using BELTARIA.Agent.Common.Constants;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities.Xml
{
    public abstract class XmlFileEntity : IFileEntity
    {
        #region Private Members
        [NonSerialized()]
        private XmlDocument document = new XmlDocument();

        #endregion

        #region Constructors

        protected XmlFileEntity()
        {

        }
        #endregion

        #region Abstract Methods

        protected abstract void XmlToObject();

        protected abstract void ObjectToXml();

        protected abstract String FileName { get; }
        #endregion
        #region Public Methods

        public void Save()
        {
            Initialize();

            // This runs on the freshly reloaded document, so a subclass can remove nodes before
            // ObjectToXml writes into it.
            this.ClearBeforeSave();
            ObjectToXml();
            String destPath = Utility.ConfigurationFolder + this.FileName;
            // The read-only attribute is cleared first so that writing over a read-only file does
            // not fail.
            Utility.RemoveFileReadOnlyAttribute(destPath);
            document.Save(destPath);
        }

        public void Load()
        {
            Initialize();
            XmlToObject();
        }

        #endregion

        #region Protected Properties

        protected virtual void ClearBeforeSave() { }

        protected XmlDocument Document
        {
            get { return document; }
        }

        #endregion


        #region Private Methods
        private void Initialize()
        {
            // The path is built by plain string concatenation, so the separator must come from
            // ConfigurationFolder or FileName.
            String filePath = Utility.ConfigurationFolder + this.FileName;
            document.Load(filePath);
        }
   
        #endregion
    }
}
