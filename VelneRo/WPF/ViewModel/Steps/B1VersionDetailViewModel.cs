/*
 * Backs the editor for a version-mapping step: a list of B1Versions key/value pairs plus the
 * common step fields. The constructor sets Type to Other and TechType to the B1VersionStep name.
 * EntityToControl then fills the properties and, when the Script is recognized as the
 * version-mapping config, rebuilds BaseVersionItems from its Version elements. ControlToEntity
 * checks the name, serializes BaseVersionItems into a Versions XML fragment and stores it in the
 * entity with the common fields. The XML written here has the shape EntityToControl reads, so the
 * two must change together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.IO;
using System.Windows;

using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Studio.WPF.ViewModel;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

using System.Text.RegularExpressions;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    /// <summary>
    /// Each instance wraps one StepEntity and holds the caller's stepList for the duplicate-name
    /// check.
    /// </summary>
    public class B1VersionDetailViewModel:BELTARIABasicViewModel
    {
        private StepEntity stepEntity;
        private bool showInconsole;

        //record all the current steps form the view
        // use it for the duplicate check on step name
        protected List<StepEntity> stepList = new List<StepEntity>();

        #region Interface

        #region Step common setting Properties
        private string stepType = string.Empty;

        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();
        private string titleName = GeneralResources.Studio_StepDetail_BaseTitle;

        private string name = string.Empty;

        /// <summary>
        /// Starts empty and is overwritten by EntityToControl with the entity's trimmed group.
        /// </summary>
        private string group = string.Empty;
        private ObservableCollection<string> groupList = new ObservableCollection<string>();

        private string description = string.Empty;
        #endregion
        /// <summary>
        /// Holds the rows shown and edited in the view; it is the only step-specific data that
        /// ControlToEntity saves.
        /// </summary>
        private ObservableCollection<B1Versions> baseVersionItems = new ObservableCollection<B1Versions>();

        private string versionNumber = string.Empty;
        private string versionString = string.Empty;

        #endregion


        //constructors
        public B1VersionDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
        {
            // stepEntity must not be null, because the constructor dereferences it before
            // EntityToControl's own null test.
            this.StepEntity = stepEntity;
            this.stepList = stepList;

            this.StepEntity.Type = StepType.Other;
            // Replaces the stored TechType before EntityToControl reads it, so StepTypes holds the
            // B1VersionStep name.
            this.stepEntity.TechType = typeof(B1VersionStep).Name;
            this.EntityToControl();
        }
        #region Interface

        #region Step common setting Properties and Method
        /// <summary>
        /// Gets or sets StepEntity object which binding this UI
        /// </summary>
        public StepEntity StepEntity
        {
            get { return stepEntity; }
            set { stepEntity = value; }
        }
        /// <summary>
        /// Gets or sets step type name
        /// </summary>
        public string StepTypeValue
        {
            get { return stepType; }
            set
            {
                stepType = value;
                OnPropertyChanged("StepTypeValue");
            }
        }
        /// <summary>
        /// Gets or sets step type items that are displayed in UI
        /// </summary>
        public ObservableCollection<string> StepTypes
        {
            get { return stepTypes; }
            set
            {
                stepTypes = value;
                OnPropertyChanged("StepTypes");
            }
        }
        /// <summary>
        /// Gets or sets property title name
        /// </summary>
        public string TitleName
        {
            get { return titleName; }
            set
            {
                titleName = value;
                OnPropertyChanged("TitleName");
            }
        }
        /// <summary>
        /// Gets or sets step name, and set property titleTxt with its value
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Leading whitespace is removed and null becomes empty, so Name is never null when
                // CheckField tests it; "  v1 " becomes "v1 ".
                name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                if (string.IsNullOrEmpty(name))
                {
                    TitleName = string.Format(GeneralResources.Studio_StepDetail_Title1);
                }
                else
                {
                    TitleName = string.Format(GeneralResources.Studio_StepDetail_Title2, name);
                }
                OnPropertyChanged("Name");
            }
        }
        /// <summary>
        /// Gets or sets group name
        /// </summary>
        public string Group
        {
            get { return group; }
            set
            {
                group = value;
                OnPropertyChanged("Group");
            }
        }
        /// <summary>
        /// Gets or sets group list
        /// </summary
        public ObservableCollection<string> GroupList
        {
            get { return groupList; }
            set
            {
                groupList = value;
                OnPropertyChanged("GroupList");
            }
        }
        /// <summary>
        /// Gets or sets the value that indicates whether show in console or not
        /// </summary>
        public bool ShowInconsole
        {
            get
            {
                return showInconsole;
            }
            set
            {
                showInconsole = value;
                OnPropertyChanged("ShowInconsole");
            }
        }
        /// <summary>
        /// Gets or sets description about the step
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        #endregion

        #region Step Specific Properties and Methos
        public ObservableCollection<B1Versions> BaseVersionItems
        {
            get { return baseVersionItems; }
            set
            {
                baseVersionItems = value;
                OnPropertyChanged("BaseVersionItems");
            }
        }


        public string VersionNumber
        {
            get
            {
                return versionNumber;
            }
            set
            {
                versionNumber = value;
                OnPropertyChanged("VersionNumber");
            }
        }

        public string VersionString
        {
            get
            {
                return versionString;
            }
            set
            {

                versionString = value;
                OnPropertyChanged("VersionString");

            }
        }
        #endregion

        #endregion

        #region Conversion Between Xml and Entity

        /// <summary>
        /// Get StepEntity's value and transform it to controller's value
        /// </summary>
        public void EntityToControl()
        {
            if (this.StepEntity != null)
            {
                // Appends to StepTypes, adding one entry per call.
                this.StepTypes.Add(this.StepEntity.TechType.Trim());
                this.StepTypeValue = this.StepEntity.TechType.Trim().ToString();
                // Null or empty source values become empty strings; the rest are trimmed.
                this.Name = string.IsNullOrEmpty(this.StepEntity.Name) ? string.Empty : this.StepEntity.Name.Trim();
                this.Group = string.IsNullOrEmpty(this.StepEntity.Group) ? string.Empty : this.StepEntity.Group.Trim();
                this.ShowInconsole = this.StepEntity.Interactive;
                this.Description = string.IsNullOrEmpty(this.StepEntity.InteractMessage) ? string.Empty : this.StepEntity.InteractMessage.Trim();

                // With an empty Script the version list is left as it is, which right after
                // construction means empty.
                if (!string.IsNullOrEmpty(this.StepEntity.Script))
                {
                    XmlDocument doc = new XmlDocument();

                    // "]]>" is stored as "&XML_CDATA_END;" when saved to xml,
                    // so we have to replace "&XML_CDATA_END;" to "]]>" manually before loading it
                    string xml = stepEntity.Script;
                    xml = xml.Replace("&XML_CDATA_END;", "]]>");
                    // LoadXml throws XmlException if the text is not well-formed after the
                    // replacement; the exception is not caught here.
                    doc.LoadXml(xml);

                    // The list is replaced only when RSPBizUtilities recognizes the document as
                    // the B1 version mapping config; any other script leaves the current rows
                    // untouched.
                    if (RSPBizUtilities.IsStepConfigType(doc, RSPBizUtilities.ConfigTaskSteps.stepB1VersionMapping))
                    {
                        // The path is relative to the document node, so it selects Version
                        // children of a root element named Versions.
                        XmlNodeList list = doc.SelectNodes("Versions/Version");
                        // Clearing first keeps rows from an earlier load from remaining alongside
                        // the new ones.
                        this.BaseVersionItems.Clear();

                        foreach (XmlNode node in list)
                        {
                            B1Versions thisVersion = new B1Versions();
                            // Each Version element needs both a key and a value attribute, since
                            // Value is read directly from the attribute lookup. Example: key="1"
                            // value="A" becomes VersionNumber "1" and VersionString "A".
                            thisVersion.VersionNumber = node.Attributes["key"].Value;
                            thisVersion.VersionString = node.Attributes["value"].Value;

                            this.BaseVersionItems.Add(thisVersion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the input values to StepEntity
        /// </summary>
        /// <returns></returns>
        public bool ControlToEntity()
        {
            if (this.StepEntity != null)
            {
                if (this.StepTypeValue != null)
                {
                    // Set before validation, so TechType is written even when a later check fails.
                    this.stepEntity.TechType = this.StepTypeValue.ToString();
                }

                // The name must be non-empty; then no trimmed, case-sensitive match may exist in
                // stepList. The version rows themselves are not validated.
                if (!this.CheckFieldNotNull(this.Name, GeneralResources.Studio_StepDetail_NoName))
                {
                    return false;
                }

                foreach (StepEntity step in this.stepList)
                {
                    if (step.Name.Trim() == this.Name.Trim())
                    {
                        MessageBox.Show(GeneralResources.Studio_StepDetail_StepExist,
                                       GeneralResources.Studio_StepDetail_MsgBoxTitle,
                                       MessageBoxButton.OK,
                                       MessageBoxImage.Error);
                        return false;
                    }
                }

                // Builds the Script in memory; no XML declaration is written because
                // WriteStartDocument is never called.
                StringWriter strWriter = new StringWriter();
                XmlTextWriter writer = new XmlTextWriter(strWriter);

                // Write the xml.
                writer.WriteStartElement("Versions");

                // Items are written in collection order, one Version element each, with key from
                // VersionNumber and value from VersionString. With no items, only an empty
                // Versions root is written.
                foreach (B1Versions version in this.BaseVersionItems)
                {
                    string versionNum = version.VersionNumber;
                    string versionStr = version.VersionString;

                    writer.WriteStartElement("Version");

                    writer.WriteAttributeString("key", versionNum);
                    writer.WriteAttributeString("value", versionStr);

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                // The fragment is stored as written; the &XML_CDATA_END; replacement applies only
                // on the loading side in EntityToControl.
                this.StepEntity.Script = strWriter.ToString();

                this.StepEntity.Name = string.IsNullOrEmpty(this.Name) ? string.Empty : this.Name.Trim();
                this.StepEntity.Group = string.IsNullOrEmpty(this.Group) ? string.Empty : this.Group.Trim();
                // Url is always cleared for this step type.
                this.StepEntity.Url = "";
                this.StepEntity.Interactive = this.ShowInconsole;
                this.StepEntity.InteractMessage = string.IsNullOrEmpty(this.Description) ? string.Empty : this.Description.Trim();
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Check whether controller's value is null or empty,
        /// if yes, show MessageBox to inform user
        /// if no,return value is true
        /// </summary>
        /// <param name="fieldText">controller value</param>
        /// <param name="dailogText">show message in the MessageBox</param>
        /// <returns></returns>
        protected bool CheckFieldNotNull(string fieldText, string dailogText)
        {
            // ".+" fails only for text with no non-newline character; after the Name setter's
            // TrimStart, a name of only spaces is empty and fails.
            return CheckField(fieldText, @".+", dailogText);
        }

        /// <summary>
        /// Check whether controller's value is legal, 
        /// if not, show MessageBox to inform user
        /// if yes,return value is true
        /// </summary>
        /// <param name="fieldText">controller value</param>
        /// <param name="pattern">string pattern</param>
        /// <param name="dailogText">show message in the MessageBox</param>
        /// <returns></returns>
        protected bool CheckField(string fieldText, string pattern, string dailogText)
        {
            // The pattern is compiled on each call, and IgnorePatternWhitespace ignores unescaped
            // spaces in the pattern; a null fieldText makes IsMatch throw.
            Regex regex = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);

            if (!regex.IsMatch(fieldText))
            {
                MessageBox.Show(dailogText,
                                GeneralResources.Studio_StepDetail_StepError,
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                return false;
            }

            return true;
        }


        #endregion
    }
}
