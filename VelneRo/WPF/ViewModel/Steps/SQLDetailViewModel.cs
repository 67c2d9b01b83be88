/*
 * Edits an SQL step that holds two scripts, one in Script and one in HanaScript. The constructor
 * loads the entity into the bindable properties right away through EntityToControl.
 * ControlToEntity first applies the shared checks of ControlToEntityBase, which require a
 * non-empty, unique name. It then runs both scripts through ScriptValidator for forbidden keywords
 * and for a select statement before writing them back trimmed.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Studio.Class.Help;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    public class SQLDetailViewModel : BELTARIABasicViewModel
    {
        protected StepEntity stepEntity;
        private bool showInconsole = false;

        protected List<StepEntity> stepList = new List<StepEntity>();
        private string stepType = string.Empty;
        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();

        private string mssqlContent = string.Empty;
        private string hanaContent = string.Empty;
        #region field
        private string name = string.Empty;

        private string group = string.Empty;
        private ObservableCollection<string> groupList = new ObservableCollection<string>();

        private string description = string.Empty;
        #endregion




        /// <summary>
        /// Loads the fields during construction. For a non-null entity, its TechType, Name, Group,
        /// InteractMessage, Script and HanaScript must therefore be non-null when the object is
        /// built.
        /// </summary>
        public SQLDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            this.stepList = stepList;
            EntityToControl();
        }

        #region Data Binding Property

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
        #endregion

        #region content
        public string MssqlContent
        {
            get { return mssqlContent; }
            set
            {
                mssqlContent = value;
                OnPropertyChanged("MssqlContent");
            }
        }

        public string HanaContent
        {
            get { return hanaContent; }
            set
            {
                hanaContent = value;
                OnPropertyChanged("HanaContent");
            }
        }
        #endregion

        #region General
        public string Name
        {
            get { return name; }
            set
            {
                // Leading whitespace is dropped and null becomes empty, so a blank name fails the
                // later non-empty check.
                name = string.IsNullOrEmpty(value) ? string.Empty :
                        value.TrimStart();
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
        #endregion

        #region entity->control
        /// <summary>
        /// Copies the entity into the properties; a null entity leaves the defaults. StepTypes
        /// receives the trimmed TechType, which is also selected.
        /// </summary>
        protected void EntityToControl()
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

                // content
                if (stepEntity != null)
                {
                    MssqlContent = stepEntity.Script.Trim();
                    HanaContent = stepEntity.HanaScript.Trim();
                }
            }
        }
        #endregion

        #region control->entity
        /// <summary>
        /// Stops at the first failure after showing its message. ControlToEntityBase writes the
        /// shared fields before the script checks run, so a rejected call still leaves those
        /// changes on the entity. The scripts are written only when all checks pass.
        /// </summary>
        public bool ControlToEntity()
        {
            if (!ControlToEntityBase())
            {
                return false;
            }
            if (stepEntity != null)
            {
                string mssqlContentTmp = MssqlContent.Trim();
                string hanaContentTmp = HanaContent.Trim();

                //all: keywords check
                string message = ScriptValidator.CheckValidation(mssqlContentTmp);
                // CheckValidation returns an empty string for an acceptable script and otherwise
                // the offending keyword, which is shown upper-cased. MssqlContent is checked
                // before HanaContent.
                if (!string.Empty.Equals(message))
                {
                    MessageBox.Show(string.Format(GeneralResources.MESSAGE_FORBIDDEN_KEYWORD, message.ToUpper()), GeneralResources.MESSAGE_INVALIDINPUT);
                    return false;
                }
                message = ScriptValidator.CheckValidation(hanaContentTmp);
                if (!string.Empty.Equals(message))
                {
                    MessageBox.Show(string.Format(GeneralResources.MESSAGE_FORBIDDEN_KEYWORD, message.ToUpper()), GeneralResources.MESSAGE_INVALIDINPUT);
                    return false;
                }
                //quickstoreproc: ignore "select" in stored procedure step
                if (stepEntity.TechType != typeof(QuickStoreProcedureStep).Name)
                {
                    //sql
                    if (!ScriptValidator.CheckSelectPresented(mssqlContentTmp) && !ScriptValidator.CheckSelectPresented(hanaContentTmp))
                    {
                        // Reached only when neither script contains a select; a select in just one
                        // of the two is enough. The TechType tested above is the value
                        // ControlToEntityBase has just set from StepType, so a stored-procedure
                        // step skips this requirement.
                        MessageBox.Show(GeneralResources.MESSAGE_SELECT_NOT_REPRESENTED, GeneralResources.MESSAGE_INVALIDINPUT);
                        return false;
                    }
                }
                // Both scripts are stored trimmed, which is the same text that was validated.
                stepEntity.Script = MssqlContent.Trim();
                stepEntity.HanaScript = HanaContent.Trim();
                return true;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// The pattern ".+" passes when the text has at least one character other than a line
        /// break; the value is not trimmed here.
        /// </summary>
        protected bool CheckFieldNotNull(string fieldText, string dailogText)
        {
            return CheckField(fieldText, ".+", dailogText);
        }

        /// <summary>
        /// Shows dailogText in an error box and returns false when the pattern has no match in
        /// fieldText.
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
        /// Shared checks and copy. The name must be non-empty and must differ, after trimming and
        /// case-sensitively, from every step in stepList. Then Name, Group and Description are
        /// copied trimmed, ShowInconsole is copied, and Url is cleared. TechType is set from
        /// StepType before the name checks. Returns false for a null entity.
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
    }
}
