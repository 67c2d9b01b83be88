/*
 * Edits a script step with a single Script text. The constructor loads the entity through
 * EntityToControl, and the Name setter keeps TitleName in step with the name for the view's title.
 * ControlToEntity performs the name checks itself and validates the script, except for DCH and DIF
 * steps. Only then does it write all fields back, each null-guarded and trimmed.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class.Help;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    public class ScriptDetailViewModel : BELTARIABasicViewModel
    {
        #region Fields
        /// <summary>
        /// Exposed through StepEntity; the methods use the field and the property interchangeably.
        /// </summary>
        private StepEntity stepEntity;
        
        private bool showInconsole = false;

        protected List<StepEntity> stepList = new List<StepEntity>();

        private string stepType = string.Empty;
        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();

        /// <summary>
        /// Holds the base title until Name is first set; after that the Name setter replaces it.
        /// </summary>
        private string titleName = GeneralResources.Studio_StepDetail_BaseTitle;

        private string name = string.Empty;

        private string group = string.Empty;
        private ObservableCollection<string> groupList = new ObservableCollection<string>();

        private string description = string.Empty;

        private string stepContent = string.Empty;
        #endregion

        public ScriptDetailViewModel(StepEntity stepEntity, List<StepEntity> stepList)
        {
            StepEntity = stepEntity;
            this.stepList = stepList;

            EntityToControl();
        }

        #region Properties

        public StepEntity StepEntity { get => stepEntity; set => stepEntity = value; }

        #region StepInfo
        public string StepTypeValue
        {
            get { return stepType; }
            set
            {
                stepType = value;
                OnPropertyChanged(nameof(StepTypeValue));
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

        public string TitleName
        {
            get { return titleName; }
            set
            {
                titleName = value;
                OnPropertyChanged("TitleName");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                // Leading whitespace is dropped and null becomes empty. An empty result selects
                // the title without a name; otherwise the title is formatted with the name.
                name = string.IsNullOrEmpty(value) ? string.Empty :
                        value.TrimStart();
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

        #region ScriptInfo
        public string StepContent
        {
            get { return stepContent; }
            set
            {
                stepContent = value;
                OnPropertyChanged("StepContent");
            }
        }

        /// <summary>
        /// Returns false for a null entity or at the first failed check, after its message box.
        /// TechType is written before the checks; every other field is written only after all
        /// checks pass.
        /// </summary>
        public bool ControlToEntity()
        {
            if (stepEntity != null)
            {
                // type
                if (StepTypeValue != null)
                {
                    stepEntity.TechType = StepTypeValue.ToString();
                }
                if (!CheckFieldNotNull(Name, GeneralResources.Studio_StepDetail_NoName))
                {
                    return false;
                }
                // Name must differ from each step in stepList after trimming, using a
                // case-sensitive comparison.
                foreach (StepEntity item in stepList)
                {
                    if (item.Name.Trim() == Name.Trim())
                    {
                        MessageBox.Show(GeneralResources.Studio_StepDetail_StepExist, GeneralResources.Studio_StepDetail_MsgBoxTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                string script = StepContent.Trim();
                // Steps whose Type is DCH or DIF skip both script checks. For every other step the
                // script must contain no forbidden keyword and must contain a select. The test
                // uses Type, not TechType.
                if (stepEntity.Type != StepType.DCH && stepEntity.Type!=StepType.DIF)
                {
                    // An empty message means no forbidden keyword was found; otherwise it holds
                    // the keyword, which is shown upper-cased.
                    string message = ScriptValidator.CheckValidation(script);
                    if (!string.Empty.Equals(message))
                    {
                        MessageBox.Show(string.Format(GeneralResources.MESSAGE_FORBIDDEN_KEYWORD, message.ToUpper()), GeneralResources.MESSAGE_INVALIDINPUT);
                        return false;
                    }
                    if (!ScriptValidator.CheckSelectPresented(script))
                    {
                        MessageBox.Show(GeneralResources.MESSAGE_SELECT_NOT_REPRESENTED, GeneralResources.MESSAGE_INVALIDINPUT);
                        return false;
                    }
                }
                //content
                stepEntity.Script = string.IsNullOrEmpty(StepContent) ? string.Empty : StepContent.Trim();
                // name
                StepEntity.Name = string.IsNullOrEmpty(Name) ? string.Empty : Name.Trim();
                // group
                StepEntity.Group = string.IsNullOrEmpty(Group) ? string.Empty : Group.Trim();
                // Url is cleared on every successful save.
                StepEntity.Url = "";
                // interactive
                StepEntity.Interactive = ShowInconsole;
                // interactive message
                StepEntity.InteractMessage = string.IsNullOrEmpty(Description) ? string.Empty : Description.Trim();

                return true;
            }
            return false;
        }
        #endregion ScriptInfo

        #endregion

        #region Methods
        /// <summary>
        /// Copies the entity to the properties, treating null or empty strings as empty; only
        /// TechType must be non-null. Setting Name here also sets TitleName.
        /// </summary>
        public void EntityToControl()
        {
            if (stepEntity != null)
            {
                // basic
                // type
                StepTypes.Add(StepEntity.TechType.Trim());
                StepTypeValue = StepEntity.TechType.Trim().ToString();
                // name
                Name = string.IsNullOrEmpty(StepEntity.Name) ? string.Empty : StepEntity.Name.Trim();
                // group
                Group = string.IsNullOrEmpty(StepEntity.Group) ? string.Empty : StepEntity.Group.Trim();
                // ShowInConsole
                ShowInconsole = StepEntity.Interactive;
                // description
                Description = string.IsNullOrEmpty(StepEntity.InteractMessage) ? string.Empty : StepEntity.InteractMessage.Trim();
                //content
                StepContent = string.IsNullOrEmpty(stepEntity.Script) ? string.Empty : stepEntity.Script.Trim();
            }
        }
        /// <summary>
        /// The pattern ".+" passes when the text has at least one character other than a line
        /// break. No trimming is done here, but Name never has leading whitespace because of its
        /// setter.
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
        #endregion
    }
}
