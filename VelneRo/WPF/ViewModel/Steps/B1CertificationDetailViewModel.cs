/*
 * Backs the editor for a certificate step: it copies a StepEntity into bindable properties, lets
 * the view edit them, and writes them back. The constructor sets the entity's Type to Other and
 * its TechType to the B1CertificationStep type name. It then calls EntityToControl, which fills
 * the common step fields and parses the certificate details from the entity's Script through
 * B1CertificationInformation.Load. ControlToEntity runs the checks, builds a new
 * B1CertificationInformation from the properties and stores its ToXml output in Script, so Script
 * round-trips through that class. Each setter raises PropertyChanged so bound controls refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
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
    /// Each instance edits one StepEntity and holds the caller's stepList reference for the
    /// duplicate-name check. Apart from the Type and TechType set in the constructor, the entity
    /// changes only when ControlToEntity is called.
    /// </summary>
    public class B1CertificationDetailViewModel:BELTARIABasicViewModel
    {
        private StepEntity stepEntity;
        /// <summary>
        /// Starts null; EntityToControl replaces it with the entity's trimmed group or an empty
        /// string.
        /// </summary>
        private string group;
        /// <summary>
        /// Mirrors StepEntity.Interactive and is copied both ways by the two conversion methods.
        /// </summary>
        private bool showInconsole;

        //record all the current steps form the view
        // use it for the duplicate check on step name
        protected List<StepEntity> stepList = new List<StepEntity>();

        #region Interface

        #region Step common setting Properties
        /// <summary>
        /// Holds the TechType name; ControlToEntity copies it back to the entity whenever it is not
        /// null.
        /// </summary>
        private string stepType = string.Empty;

        /// <summary>
        /// Filled by EntityToControl with the entity's trimmed TechType, one entry per call; the
        /// constructor makes one call.
        /// </summary>
        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();
        /// <summary>
        /// Initial title only; it is replaced as soon as EntityToControl assigns Name, because the
        /// Name setter always sets TitleName.
        /// </summary>
        private string titleName = GeneralResources.Studio_StepDetail_BaseTitle;

        private string name = string.Empty;

        private ObservableCollection<string> groupList = new ObservableCollection<string>();

        private string description = string.Empty;

        #endregion

        #region B1 Certification
        /// <summary>
        /// The certificate fields below start empty and are loaded from the entity's Script;
        /// CertificateName and SystemNumber are the only ones that ControlToEntity requires to be
        /// non-empty.
        /// </summary>
        private string certificateName = string.Empty;
        /// <summary>
        /// Holds the certificate bytes as Base64 text; ControlToEntity decodes it again with
        /// Convert.FromBase64String.
        /// </summary>
        private string certificateContent = string.Empty;
        private string systemNumber = string.Empty;
        private string installationNumber = string.Empty;
        private string certificateNumber = string.Empty;
        private string certificatePurpose = string.Empty;
        private string issuedTo = string.Empty;
        private string issuedBy = string.Empty;
        private string validFrom = string.Empty;
        private string expiresOn = string.Empty;
        #endregion
        #endregion

        //constructors
        public B1CertificationDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
        {
            // The constructor dereferences stepEntity here, so it must not be null, even though
            // EntityToControl runs its own null test.
            this.StepEntity = stepEntity;
            this.stepList = stepList;

            // These values replace whatever type the entity had before EntityToControl reads it,
            // so StepTypes shows the B1CertificationStep name.
            this.StepEntity.Type = StepType.Other;
            this.StepEntity.TechType = typeof(B1CertificationStep).Name;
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
                OnPropertyChanged("StepType");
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
                // Leading whitespace is removed but trailing whitespace is kept, and null becomes
                // empty, so Name is never null when CheckField matches against it. Example: "
                // Setup " is stored as "Setup ".
                name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                // An empty name selects Title1; otherwise Title2 receives the name as its first
                // format argument.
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
        public string CertificateName
        {
            get
            {
                return certificateName;
            }
            set
            {
                certificateName = value;
                OnPropertyChanged("CertificateName");
            }
        }

        public string CertificateContent
        {
            get
            {
                return certificateContent;
            }
            set
            {
                certificateContent = value;
                OnPropertyChanged("CertificateContent");
            }
        }

        public string SystemNumber
        {
            get
            {
                return systemNumber;
            }
            set
            {
                systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }

        public string InstallationNumber
        {
            get
            {
                return installationNumber;
            }
            set
            {
                installationNumber = value;
                OnPropertyChanged("InstallationNumber");
            }
        }

        public string CertificateNumber
        {
            get
            {
                return certificateNumber;
            }
            set
            {
                certificateNumber = value;
                OnPropertyChanged("CertificateNumber");
            }
        }

        public string CertificatePurpose
        {
            get
            {
                return certificatePurpose;
            }
            set
            {
                certificatePurpose = value;
                OnPropertyChanged("CertificatePurpose");
            }
        }

        public string IssuedTo
        {
            get
            {
                return issuedTo;
            }
            set
            {
                issuedTo = value;
                OnPropertyChanged("IssuedTo");
            }
        }

        public string IssuedBy
        {
            get
            {
                return issuedBy;
            }
            set
            {
                issuedBy = value;
                OnPropertyChanged("IssuedBy");
            }
        }

        public string ValidFrom
        {
            get
            {
                return validFrom;
            }
            set
            {
                validFrom = value;
                OnPropertyChanged("ValidFrom");
            }
        }

        public string ExpiresOn
        {
            get
            {
                return expiresOn;
            }
            set
            {
                expiresOn = value;
                OnPropertyChanged("ExpiresOn");
            }
        }
        #endregion

        #endregion

        #region Conversion Between Xml and Entity
        /// <summary>
        /// Get StepEntity's value and transform it to controller's value
        /// </summary>
        protected void EntityToControl()
        {
            if (this.StepEntity != null)
            {
                // Appends rather than replaces, so the list grows by one entry on each call.
                this.StepTypes.Add(stepEntity.TechType.Trim());
                this.StepTypeValue = stepEntity.TechType.Trim().ToString();
                // Null or empty source values become empty strings and the rest are trimmed, so
                // the Trim calls in ControlToEntity meet non-null text for fields the user never
                // touched.
                this.Name = string.IsNullOrEmpty(this.StepEntity.Name) ? string.Empty : this.StepEntity.Name.Trim();
                this.Group = string.IsNullOrEmpty(this.StepEntity.Group) ? string.Empty : this.StepEntity.Group.Trim();
                this.ShowInconsole = this.StepEntity.Interactive;
                // The step description is kept in the entity's InteractMessage.
                this.Description = string.IsNullOrEmpty(this.StepEntity.InteractMessage) ? string.Empty : this.StepEntity.InteractMessage.Trim();

                // With an empty Script, Load is skipped and the details are read from a fresh,
                // unloaded instance.
                B1CertificationInformation certificationInfo = new B1CertificationInformation();

                if (!string.IsNullOrEmpty(StepEntity.Script))
                {
                    certificationInfo.Load(StepEntity.Script);
                }

                // Genneral
                CertificateName = string.IsNullOrEmpty(certificationInfo.FileName) ? string.Empty : certificationInfo.FileName;
                // Null results from the parser become empty strings, so the bound text boxes and
                // the later Trim calls see non-null text.
                SystemNumber = string.IsNullOrEmpty(certificationInfo.SystemNumber) ? string.Empty : certificationInfo.SystemNumber;
                InstallationNumber = string.IsNullOrEmpty(certificationInfo.InstallationNumber) ? string.Empty : certificationInfo.InstallationNumber;
                CertificateNumber = string.IsNullOrEmpty(certificationInfo.CertificateNumber) ? string.Empty : certificationInfo.CertificateNumber;
                // CertificateContent keeps the Base64 text as the parser gives it; it is decoded
                // only when saving.
                CertificateContent = string.IsNullOrEmpty(certificationInfo.Base64Content) ? string.Empty : certificationInfo.Base64Content;

                // Details
                IssuedTo = string.IsNullOrEmpty(certificationInfo.IssuedTo) ? string.Empty : certificationInfo.IssuedTo;
                IssuedBy = string.IsNullOrEmpty(certificationInfo.IssuedBy) ? string.Empty : certificationInfo.IssuedBy;
                ValidFrom = string.IsNullOrEmpty(certificationInfo.ValidFrom) ? string.Empty : certificationInfo.ValidFrom;
                ExpiresOn = string.IsNullOrEmpty(certificationInfo.ExpiresOn) ? string.Empty : certificationInfo.ExpiresOn;
                // The parser's Purposes value is exposed through the CertificatePurpose property.
                CertificatePurpose = string.IsNullOrEmpty(certificationInfo.Purposes) ? string.Empty : certificationInfo.Purposes;
            }
        }

        /// <summary>
        /// Set the input values to StepEntity
        /// </summary>
        /// <returns></returns>
        public bool ControlToEntity()
        {
            // With no entity, the method returns false and shows no message.
            if (this.StepEntity != null)
            {
                if (this.StepTypeValue != null)
                {
                    // This assignment comes before validation, so TechType is updated even if a
                    // later check returns false.
                    this.stepEntity.TechType = StepTypeValue.ToString();
                }

                // The checks run in this order and stop at the first failure, each showing one
                // error box: non-empty name, unique name, certificate name, system number. The
                // entity's other fields are written only after every check passes.
                if (!this.CheckFieldNotNull(this.Name, GeneralResources.Studio_StepDetail_NoName))
                {
                    return false;
                }

                // The comparison is an exact, case-sensitive match of trimmed names: "Setup " and
                // "Setup" collide, "setup" and "Setup" do not. Whether the list holds this step
                // itself depends on what the caller passed in.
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

                // Only null or empty text is rejected here; text made only of spaces passes this
                // test.
                if (string.IsNullOrEmpty(this.CertificateName))
                {
                    MessageBox.Show(GeneralResources.Select_Certificate_File,
                                        GeneralResources.MessageBox_Title_Error,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(this.SystemNumber))
                {
                    MessageBox.Show(GeneralResources.Enter_System_Number,
                                        GeneralResources.MessageBox_Title_Error,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error);
                    return false;
                }

                // A new info object is built from the edited values instead of reusing the one
                // parsed in EntityToControl, so only the fields set below carry the edited data.
                B1CertificationInformation certificationInfo = new B1CertificationInformation();

                certificationInfo.FileName = this.CertificateName.Trim();
                certificationInfo.InstallationNumber = this.InstallationNumber.Trim();
                certificationInfo.SystemNumber = this.SystemNumber.Trim();
                certificationInfo.CertificateNumber = this.CertificateNumber.Trim();
                // An empty CertificateContent gives an empty byte array. Text that is not valid
                // Base64 makes FromBase64String throw FormatException, which is not caught in this
                // method.
                certificationInfo.BytesContent = System.Convert.FromBase64String(this.CertificateContent);
                certificationInfo.IssuedBy = this.IssuedBy.Trim();
                certificationInfo.IssuedTo = this.IssuedTo.Trim();
                certificationInfo.ValidFrom = this.ValidFrom.Trim();
                certificationInfo.ExpiresOn = this.ExpiresOn.Trim();
                certificationInfo.Purposes = this.CertificatePurpose.Trim();


                // ToXml produces the Script that EntityToControl later passes to Load, so saving
                // and loading depend on that class keeping one format.
                this.StepEntity.Script = certificationInfo.ToXml();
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
            // ".+" needs at least one character other than a newline, so "" fails and "a" passes.
            // Because the Name setter already stripped leading spaces, a name made only of spaces
            // arrives empty and fails too.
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
            // The pattern is compiled on each call, and IgnorePatternWhitespace makes unescaped
            // spaces inside the pattern insignificant. A null fieldText makes IsMatch throw
            // ArgumentNullException.
            Regex regex = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);

            if (!regex.IsMatch(fieldText))
            {
                // This error box uses the StepError caption, while the other checks in
                // ControlToEntity use MsgBoxTitle or MessageBox_Title_Error.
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
