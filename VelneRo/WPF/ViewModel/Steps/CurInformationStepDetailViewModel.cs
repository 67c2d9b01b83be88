/*
 * Edits a CurInformation step. EntityToControl parses the step's XML script through
 * CurRequestInformation into bindable properties: system and installation numbers, a three-part
 * incident number, the WebDAV location, either credentials or a certificate, and a consultant list
 * merged with configured recipients. ControlToEntity runs the reverse path. It validates the
 * shared name fields, then the specific fields, and serialises a fresh CurRequestInformation back
 * into the entity's Script. The constructor only stores the entity and list and stamps the step
 * type, so callers must invoke EntityToControl themselves before the view shows any data. Every
 * property setter raises change notification so the WPF view refreshes.
 */
using Microsoft.Win32;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Studio.Class.Help;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    /// <summary>
    /// View model for the step detail view; holds the step being edited and the sibling steps used
    /// for the name uniqueness check.
    /// </summary>
    public class CurInformationStepDetailViewModel : BELTARIABasicViewModel
    {
        protected StepEntity stepEntity;
        private bool showInconsole = false;
        private bool checkBoxCertAuth;
        /// <summary>
        /// Static, so the serial number is shared by every instance of this view model.
        /// ControlToEntity writes it into the request in certificate mode, and EntityToControl
        /// never assigns it; only the setter changes it.
        /// </summary>
        private static string certificateSerialNumber = string.Empty;
        private string webDavPassword;
        /// <summary>
        /// Sibling steps; ControlToEntityBase rejects any Name that, after trimming, equals one of
        /// theirs.
        /// </summary>
        protected List<StepEntity> stepList = new List<StepEntity>();
        private string stepType = string.Empty;
        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();
        private string name = string.Empty;
        private string group = string.Empty;
        private ObservableCollection<string> groupList = new ObservableCollection<string>();
        private string description = string.Empty;
        private string systemNumber = string.Empty;
        private ObservableCollection<string> systemNumberList = new ObservableCollection<string>();
        private string installationNumber = string.Empty;
        private ObservableCollection<string> installationNumberList = new ObservableCollection<string>();
        private string messageNumber = string.Empty;
        private string year = string.Empty;
        private string installNum = string.Empty;
        private string incidentUrl = string.Empty;
        private string webdavUri = string.Empty;
        private string webdavDirectory = string.Empty;
        private string webDavUser = string.Empty;
        private string webDavCertificateName = string.Empty;
        private string webDavCertificateIssuedTo = string.Empty;
        public ObservableCollection<ConsultantEntry> ConsultantList { get; set; } = new ObservableCollection<ConsultantEntry>();

        /// <summary>
        /// Forces the entity to StepType.Other with the CurInformationStep tech type before
        /// anything is read. EntityToControl then shows that tech type as the selected step type,
        /// and ControlToEntityBase writes it back. Fields are not loaded here; call EntityToControl
        /// afterwards.
        /// </summary>
        public CurInformationStepDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            this.stepList = stepList;
            this.stepEntity.Type = BELTARIA.Agent.Common.Entities.StepType.Other;
            this.stepEntity.TechType = typeof(CurInformationStep).Name;
        }

        #region basic
        public string StepType
        {
            get { return stepType; }
            set
            {
                stepType = value;
                OnPropertyChanged("StepType");
            }
        }
        public ObservableCollection<string> StepTypes
        {
            get { return stepTypes; }
            set
            {
                stepTypes = value;
                OnPropertyChanged("StepTypes");
            }
        }
        public string Name
        {
            get { return name; }
            set
            {
                // TrimStart strips leading whitespace only, so a name of three spaces becomes
                // empty and later fails the non-empty check in ControlToEntityBase; null is stored
                // as an empty string.
                name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                OnPropertyChanged("Name");
            }
        }
        public string Group
        {
            get { return group; }
            set
            {
                group = value;
                OnPropertyChanged("Group");
            }
        }
        public ObservableCollection<string> GroupList
        {
            get { return groupList; }
            set
            {
                groupList = value;
                OnPropertyChanged("GroupList");
            }
        }
        public bool ShowInconsole
        {
            get { return showInconsole; }
            set
            {
                showInconsole = value;
                OnPropertyChanged("ShowInconsole");
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }
        #endregion

        #region curInformation
        public string SystemNumber
        {
            get { return systemNumber; }
            set
            {
                systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }
        public ObservableCollection<string> SystemNumberList
        {
            get { return systemNumberList; }
            set
            {
                systemNumberList = value;
                OnPropertyChanged("SystemNumberList");
            }
        }
        public string InstallationNumber
        {
            get { return installationNumber; }
            set
            {
                installationNumber = value;
                OnPropertyChanged("InstallationNumber");
            }
        }
        public ObservableCollection<string> InstallationNumberList
        {
            get { return installationNumberList; }
            set
            {
                installationNumberList = value;
                OnPropertyChanged("InstallationNumberList");
            }
        }
        public string MessageNumber
        {
            get { return messageNumber; }
            set
            {
                messageNumber = value;
                OnPropertyChanged("MessageNumber");
            }
        }
        public string Year
        {
            get { return year; }
            set
            {
                year = value;
                OnPropertyChanged("Year");
            }
        }
        public string InstallNum
        {
            get { return installNum; }
            set
            {
                installNum = value;
                OnPropertyChanged("InstallNum");
            }
        }
        public string IncidentUrl
        {
            get { return incidentUrl; }
            set
            {
                incidentUrl = value;
                OnPropertyChanged("IncidentUrl");
            }
        }
        public string WebdavUri
        {
            get { return webdavUri; }
            set
            {
                webdavUri = value;
                OnPropertyChanged("WebdavUri");
            }
        }
        public string WebdavDirectory
        {
            get { return webdavDirectory; }
            set
            {
                webdavDirectory = value;
                OnPropertyChanged("WebdavDirectory");
            }
        }
        public bool CheckBoxCertAuth
        {
            get { return checkBoxCertAuth; }
            set
            {
                // Unlike the other setters, this one raises notification only when the value
                // actually changes.
                if (checkBoxCertAuth != value)
                {
                    checkBoxCertAuth = value;
                    OnPropertyChanged("CheckBoxCertAuth");
                }
            }
        }
        public string WebDavUser
        {
            get { return webDavUser; }
            set
            {
                webDavUser = value;
                OnPropertyChanged("WebDavUser");
            }
        }
        public string WebDavPassword
        {
            get { return webDavPassword; }
            set
            {
                webDavPassword = value;
                OnPropertyChanged("WebDavPassword");
            }
        }
        public string WebDavCertificateName
        {
            get { return webDavCertificateName; }
            set
            {
                webDavCertificateName = value;
                OnPropertyChanged("WebDavCertificateName");
            }
        }
        public string WebDavCertificateIssuedTo
        {
            get { return webDavCertificateIssuedTo; }
            set
            {
                webDavCertificateIssuedTo = value;
                OnPropertyChanged(nameof(WebDavCertificateIssuedTo));
            }
        }
        /// <summary>
        /// No change notification is raised, so bindings to this property are not refreshed when it
        /// is set.
        /// </summary>
        public string CertificateSerialNumber
        {
            get { return certificateSerialNumber; }
            set
            {
                certificateSerialNumber = value;
            }
        }
        #endregion

        /// <summary>
        /// Fills the bindable properties from the entity; a null entity leaves everything
        /// untouched. The Trim calls on TechType, Name, Group and InteractMessage require those
        /// values to be non-null.
        /// </summary>
        public void EntityToControl()
        {
            if (stepEntity != null)
            {
                // basic
                // type
                StepTypes.Add(stepEntity.TechType.Trim());
                StepType = stepEntity.TechType.Trim().ToString();
                // name
                Name = stepEntity.Name.Trim();
                // group
                Group = stepEntity.Group.Trim();
                // ShowInConsole
                ShowInconsole = stepEntity.Interactive;
                // description
                Description = stepEntity.InteractMessage.Trim();

                // curInformation
                var databaseAndConfigurationHelper = new DatabaseAndConfigurationHelper();

                // Loaded only to supply the default WebDAV address when the step's script has
                // none.
                StudioSystemConfig studioSystemConfig = databaseAndConfigurationHelper.LoadStudioSystemConfig();

                if (stepEntity != null)
                {
                    CurRequestInformation request = new CurRequestInformation();

                    // With an empty Script the request keeps its defaults, so every field below
                    // comes from a blank request.
                    if (!string.IsNullOrEmpty(stepEntity.Script))
                    {
                        request.Parse(stepEntity.Script, null);
                    }


                    // Binding fills the list and preselects its first entry, which the saved
                    // system number then replaces. That saved value is in place before
                    // BindInstallationNumber runs, so the installation list is loaded for the
                    // stored system rather than for the first one in the list.
                    BindSystemNumber();
                    SystemNumber = request.SystemNumber;


                    BindInstallationNumber();
                    InstallationNumber = request.InstallationNumber;


                    // A stored incident number has the form install-message-year. For example,
                    // "0000000012-0000000034-56" splits into InstallNum "0000000012",
                    // MessageNumber "0000000034" and Year "56". Any other number of parts puts the
                    // whole string into InstallNum and leaves MessageNumber and Year as they were.
                    var incidentNumbers = request.IncidentNumber.Split(new char[] { '-' });
                    if (incidentNumbers != null && incidentNumbers.Length == 3)
                    {
                        InstallNum = incidentNumbers[0];
                        MessageNumber = incidentNumbers[1];
                        Year = incidentNumbers[2];
                    }
                    else
                    {
                        InstallNum = request.IncidentNumber;
                    }

                    IncidentUrl = request.IncidentUrl;
                    // Falls back to the studio-wide WebDAV address when the step stores none.
                    if (string.IsNullOrEmpty(request.WebDavUri))
                    {
                        WebdavUri = studioSystemConfig.WebdavAddress;
                    }
                    else
                    {
                        WebdavUri = request.WebDavUri;
                    }

                    // A stored certificate serial number selects certificate mode; otherwise the
                    // stored user name and password are shown.
                    if (string.IsNullOrEmpty(request.WebDavCertificateSerialNumber))
                    {
                        CheckBoxCertAuth = false;
                        WebDavUser = request.WebDavUserName;
                        WebDavPassword = request.WebDavPassword;
                    }
                    else
                    {
                        CheckBoxCertAuth = true;

                        var certHash = request.WebDavCertificateSerialNumber;
                        if (string.IsNullOrEmpty(certHash))
                        {
                            WebDavCertificateName = "<select a certificate>";
                            WebDavCertificateIssuedTo = "<select a certificate>";
                        }
                        else
                        {
                            // Shows the certificate's friendly name, or "<no name>" when it has
                            // none.
                            var certificate = CertificateUtility.GetCertificateBySerialNumber(certHash);
                            if (string.IsNullOrEmpty(certificate.FriendlyName))
                                WebDavCertificateName = "<no name>";
                            else
                                WebDavCertificateName = certificate.FriendlyName;
                            // Substring(3) drops the first three characters of the subject string,
                            // so a subject of "CN=host" is shown as "host".
                            WebDavCertificateIssuedTo = certificate.Subject.Substring(3);
                        }
                    }

                    // An empty stored directory keeps the current WebdavDirectory instead of
                    // clearing it.
                    if (!string.IsNullOrEmpty(request.WebDavDirectory))
                    {
                        WebdavDirectory = request.WebDavDirectory;
                    }

                    // Cleared first so that reloading does not duplicate consultants.
                    ConsultantList.Clear();

                    foreach (SAPConsultant row in request.SapConsultantList)
                    {
                        ConsultantList.Add(new ConsultantEntry() { Name = row.ConsultantID, Email = row.ConsultantEmail });
                    }

                    // Adds each configured recipient that passes email validation. A recipient is
                    // skipped when a consultant already in the request has the same email address
                    // or an ID equal to the recipient's email name. For example, recipient x with
                    // email name n is skipped if any saved consultant has email x or ID n.
                    foreach (var row in DatabaseAndConfigurationHelper.Current.LoadStudioGeneralConfig().Recipients
                        .Where(x => ValidateRules.ValidateEmailAddress(x)))
                        if (request.SapConsultantList.All(it => it.ConsultantID != EmailHelper.GetEmailName(row) && it.ConsultantEmail != row))
                            ConsultantList.Add(new ConsultantEntry() { Name = EmailHelper.GetEmailName(row), Email = row });
                }


            }
        }
        /// <summary>
        /// Replaces the list with all known system numbers and selects the first one; when there
        /// are none, SystemNumber is left unchanged.
        /// </summary>
        private void BindSystemNumber()
        {
            SystemNumberList.Clear();

            foreach (string systemNumber in BELTARIA.Studio.Class.Task.Customer.LoadAllSystemNumbers())
            {
                SystemNumberList.Add(systemNumber);
            }

            if (SystemNumberList.Count > 0)
            {
                SystemNumber = SystemNumberList[0];
            }
        }
        /// <summary>
        /// Reloads installation numbers for the current SystemNumber and selects the first one. A
        /// blank system number leaves the list empty and InstallationNumber unchanged.
        /// </summary>
        public void BindInstallationNumber()
        {
            InstallationNumberList.Clear();

            if (string.IsNullOrEmpty(SystemNumber.Trim()))
            {
                return;
            }

            foreach (string installationNumber in BELTARIA.Studio.Class.Task.Customer.LoadInstallationNumberBySystemNumber(SystemNumber))
            {
                InstallationNumberList.Add(installationNumber);
            }

            if (InstallationNumberList.Count > 0)
            {
                InstallationNumber = InstallationNumberList[0];
            }
        }

        /// <summary>
        /// The pattern ".+" needs at least one character other than a line break. Fields are not
        /// trimmed here, so callers trim wherever whitespace should count as empty.
        /// </summary>
        protected bool CheckFieldNotNull(string fieldText, string dailogText)
        {
            return CheckField(fieldText, ".+", dailogText);
        }

        /// <summary>
        /// Shows dailogText in an error box and returns false when fieldText does not match the
        /// pattern. Regex.IsMatch finds the pattern anywhere in the text unless it is anchored,
        /// which is why the system number pattern uses ^ and $.
        /// </summary>
        protected bool CheckField(string fieldText, string pattern, string dailogText)
        {
            if (!Regex.IsMatch(fieldText, pattern, RegexOptions.IgnorePatternWhitespace))
            {
                MessageBox.Show(dailogText, GeneralResources.Studio_StepDetail_StepError, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates and copies the fields shared by all step kinds. Name must be non-empty and
        /// must differ, after trimming, from every step in stepList. TechType is written before the
        /// name is checked, so a failed call can still have changed it. On success Url is cleared.
        /// Returns false for a null entity.
        /// </summary>
        protected bool ControlToEntityBase()
        {
            if (stepEntity != null)
            {
                // type
                if (StepType != null)
                {
                    stepEntity.TechType = StepType.ToString();
                }
                if (!CheckFieldNotNull(Name, GeneralResources.Studio_StepDetail_NoName))
                {
                    return false;
                }
                
                // The comparison is exact and case-sensitive after trimming both sides, so "Step
                // A" and "step a" count as different.
                foreach (StepEntity item in stepList)
                {
                    if (item.Name.Trim() == Name.Trim())
                    {
                        MessageBox.Show(GeneralResources.Studio_StepDetail_StepExist, GeneralResources.Studio_StepDetail_MsgBoxTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                stepEntity.Name = Name.Trim();
                // group
                stepEntity.Group = Group.Trim();
                stepEntity.Url = "";
                // interactive
                stepEntity.Interactive = ShowInconsole;
                // interactive message
                stepEntity.InteractMessage = Description.Trim();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first failed check, after showing its message box. By then the base
        /// fields are already written to the entity, but Script is replaced only once every check
        /// passes.
        /// </summary>
        public bool ControlToEntity()
        {
            if (!ControlToEntityBase())
            {
                return false;
            }
            if (stepEntity != null)
            {
                CurRequestInformation request = new CurRequestInformation();

                // The trimmed system number must be exactly 18 digits: 18 digits pass, while 17
                // digits or any letter fail. The untrimmed value is what gets stored.
                if (!CheckField(SystemNumber.Trim(), "^\\d{18}$", GeneralResources.Validate_SystemNumber))
                {
                    return false;
                }
                request.SystemNumber = SystemNumber;

                if (!CheckFieldNotNull(InstallationNumber.Trim(), GeneralResources.Validate_InstallationNumber))
                {
                    return false;
                }
                request.InstallationNumber = InstallationNumber;

                // At least one consultant is required; EntityToControl may already have filled the
                // list from configured recipients.
                if (ConsultantList.Count == 0)
                {
                    JalteVel.BELTARIAMessageBox.ShowError(GeneralResources.EmailWarning);
                    return false;
                }

                // Pads the view model's own properties, so the view shows the zero-padded values
                // even if a later check fails. For example, InstallNum "12", MessageNumber "34"
                // and Year "56" give "0000000012-0000000034-56". Values longer than ten characters
                // are kept whole.
                MessageNumber = MessageNumber.PadLeft(10,'0');
                InstallNum = InstallNum.PadLeft(10, '0');

                request.IncidentNumber = string.Format(
                    "{0}-{1}-{2}",
                    InstallNum, MessageNumber, Year);

                if (request.IncidentNumber.Length > 0)
                {
                    request.IncidentUrl = IncidentUrl;
                }

                request.WebDavUri = WebdavUri;
                request.WebDavDirectory = WebdavDirectory;

                // Only one credential kind reaches the request. Certificate mode stores the serial
                // number and no user or password, and the other mode does the reverse.
                if (CheckBoxCertAuth)
                {
                    // Certificate mode is validated through the displayed subject text, not
                    // through the serial number that is stored.
                    if (!CheckFieldNotNull(WebDavCertificateIssuedTo.Trim(), GeneralResources.CertificateFileFormTitle))
                    {
                        return false;
                    }
                    request.WebDavCertificateSerialNumber = CertificateSerialNumber;
                }
                else
                {
                    if (!CheckFieldNotNull(WebDavUser.Trim(), GeneralResources.Studio_CurInfo_EnterName))
                    {
                        return false;
                    }
                    if (!CheckFieldNotNull(WebDavPassword.Trim(), GeneralResources.Studio_CurInfo_EnterPwd))
                    {
                        return false;
                    }
                    request.WebDavUserName = WebDavUser;
                    request.WebDavPassword = WebDavPassword;
                }

                // Each list entry becomes a consultant, with Name as ConsultantID and Email as
                // ConsultantEmail, mirroring the mapping in EntityToControl.
                foreach (var cons in ConsultantList)
                {
                    SAPConsultant consultant= new SAPConsultant();
                    consultant.ConsultantID = cons.Name;
                    consultant.ConsultantEmail = cons.Email;

                    request.SapConsultantList.Add(consultant);
                }
                // The request was created fresh in this method, so any field not set above is
                // serialised with its default.
                stepEntity.Script = request.ToXml();

            }

            return true;
        }
    }
}
