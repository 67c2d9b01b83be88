/*
 * Backs the form for text, integer and double parameters. The constructor works on
 * ParameterEntity.Copy of the given entity, and DatatoControl fills the bindable values from it.
 * Name, Value, Description, Visibility, Mandatory and State read and write that entity, while the
 * set items and range bounds stay in fields of this class. Constraints are read through
 * ValueConstraints, RangeConstraints and SetConstraints, and the selected constraints type string
 * drives the three IsContrainst flags. The form title follows the parameter type, and a String
 * parameter is not offered a Range constraint.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.Dialog.Parameters;
using System;
using System.Collections.ObjectModel;

namespace BELTARIA.Studio.WPF.ViewModel.ParametersViewModel
{
    public class TextParameterViewModel : BELTARIABasicViewModel
    {
        #region[Variable]

        public ParameterEntity Parameter { get; set; } = new ParameterEntity();
        /// <summary>
        /// This is the default title; DatatoControl replaces it through GetFormName.
        /// </summary>
        private string formTitleName = GeneralResources.Studio_TextParam_Title;
        private bool isNameEnabled = true;
        private bool isCustomizable;
        private bool isVisibilityEnabled = true;
        private ObservableCollection<string> stateItem = new ObservableCollection<string>();
        private ObservableCollection<string> constraintsTypeItem = new ObservableCollection<string>();
        /// <summary>
        /// Empty until DatatoControl sets it, so all three IsContrainst flags start false.
        /// </summary>
        private string selectedConstraintsType = "";


        /// <summary>
        /// -1 marks no selection in the item list.
        /// </summary>
        private int selectedConstraintsListSet = -1;
        private ObservableCollection<string> constraintsListSet = new ObservableCollection<string>();
        /// <summary>
        /// SetValue starts empty and DatatoControl never loads it. The two range bounds are filled
        /// only when the stored constraint is a Range.
        /// </summary>
        private string setValue = "";
        private string toRangeValue = "";
        private string fromRangeValue = "";
        private ShowType showType;
        #endregion

        public TextParameterViewModel(ParameterEntity paramEntity)
        {
            this.Parameter = ParameterEntity.Copy(paramEntity);
            this.DatatoControl();
        }

        public string FormTitleName
        {
            get { return formTitleName; }
            set
            {
                formTitleName = value;
                OnPropertyChanged(nameof(FormTitleName));
            }
        }


        public string Name
        {
            get { return this.Parameter.Name; }
            set
            {
                // Null or empty is stored as empty; otherwise only leading whitespace goes, so "
                // Max " becomes "Max ".
                this.Parameter.Name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsNameEnabled
        {
            get { return isNameEnabled; }
            set
            {
                isNameEnabled = value;
                OnPropertyChanged(nameof(IsNameEnabled));
            }
        }
        public string Value
        {
            get { return this.Parameter.Value; }
            set
            {
                this.Parameter.Value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
        public string Description
        {
            get { return this.Parameter.Description; }
            set
            {
                this.Parameter.Description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public bool IsVisibilityEnabled
        {
            get { return isVisibilityEnabled; }
            set
            {
                isVisibilityEnabled = value;
                OnPropertyChanged(nameof(IsVisibilityEnabled));
            }
        }
        public VisibilityType Visibility
        {
            get { return this.Parameter.Visibility; }
            set
            {
                this.Parameter.Visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }
        public UserInterposalType Mandatory
        {
            get { return this.Parameter.UserInterposal; }
            set
            {
                this.Parameter.UserInterposal = value;
                OnPropertyChanged(nameof(Mandatory));
            }
        }
        public ObservableCollection<string> StateItem
        {
            get
            {
                if (stateItem.Count == 0)
                {
                    stateItem.Add(StateType.None.ToString());
                    stateItem.Add(StateType.Hidden.ToString());
                    stateItem.Add(StateType.Disabled.ToString());
                }
                return stateItem;
            }
            set
            {
                stateItem = value;
                OnPropertyChanged(nameof(StateItem));
            }
        }
        public StateType SelectedState
        {
            get { return this.Parameter.State; }
            set
            {
                this.Parameter.State = value;
                OnPropertyChanged(nameof(SelectedState));
                // Hidden disables the visibility choice and forces Visibility to Invisible. Any
                // other state re-enables the choice but leaves Visibility as it is.
                IsVisibilityEnabled = SelectedState != StateType.Hidden ? true : false;
                //選 Hidden 時 VisibilityType 沒有作用，自動改為 Never    
                if (IsVisibilityEnabled == false)
                {
                    this.Visibility = VisibilityType.Invisible;
                }
            }
        }

        public ObservableCollection<string> ConstraintsTypeItem
        {
            get
            {
                if (constraintsTypeItem.Count == 0)
                {
                    constraintsTypeItem.Add(ConstraintsType.None.ToString());
                    constraintsTypeItem.Add(ConstraintsType.Set.ToString());
                    // The list is built once, on first read. A String parameter is never offered
                    // Range, and a later change of Parameter.Type does not rebuild the list.
                    if (Parameter.Type != ParameterType.String)
                    { constraintsTypeItem.Add(ConstraintsType.Range.ToString()); }
                }
                return constraintsTypeItem; 
            }
            set
            {
                constraintsTypeItem = value;
                OnPropertyChanged(nameof(ConstraintsTypeItem));
            }
        }
        

        public string SelectedConstraintsType
        {
            get { return selectedConstraintsType; }
            set
            {
                //先清除ListSet內容再切換
                if (selectedConstraintsType.Equals(ConstraintsType.Set.ToString()) && IsContrainstSetType)
                { this.constraintsListSet.Clear(); }

                // The old value was checked above, so leaving Set, or choosing Set again, empties
                // the item list before the flags are re-raised.
                selectedConstraintsType = value;
                OnPropertyChanged(nameof(SelectedConstraintsType));
                OnPropertyChanged(nameof(IsContrainstSetType));
                OnPropertyChanged(nameof(IsContrainstRangeType));
                OnPropertyChanged(nameof(IsContrainstNoneType));
            }
        }
        public bool IsContrainstSetType => selectedConstraintsType.Equals(ConstraintsType.Set.ToString());
        public bool IsContrainstRangeType => selectedConstraintsType.Equals(ConstraintsType.Range.ToString());
        /// <summary>
        /// Constraints = None
        /// </summary>
        public bool IsContrainstNoneType => selectedConstraintsType.Equals(ConstraintsType.None.ToString());

        public int SelectedConstraintsListSet
        {
            get { return this.selectedConstraintsListSet; }
            set
            {
                this.selectedConstraintsListSet = value;
            }
        }

        public bool IsCustomizable
        {
            get { return this.isCustomizable; }
            set
            {
                this.isCustomizable = value;
            }
        }

        public ObservableCollection<string> ConstraintsListSet
        {
            get { return this.constraintsListSet; }
            set
            {
                constraintsListSet = value;
                OnPropertyChanged(nameof(ConstraintsListSet));
            }
        }

        public string SetValue
        {
            get { return setValue; }
            set
            {
                setValue = value;
                OnPropertyChanged(nameof(SetValue));
            }
        }

        public string ToRangeValue
        {
            get { return toRangeValue; }
            set
            {
                toRangeValue = value;
                OnPropertyChanged(nameof(ToRangeValue));
            }
        }
        public string FromRangeValue
        {
            get { return fromRangeValue; }
            set
            {
                fromRangeValue = value;
                OnPropertyChanged(nameof(FromRangeValue));
            }
        }
        public ShowType ShowTypeValue
        {
            get { return showType; }
            set
            {
                showType = value;
                // Only New leaves Name editable.
                IsNameEnabled = (ShowTypeValue == ShowType.New);
            }
        }


        /// <summary>
        /// Parameter -> ConstraintsControl
        /// </summary>
        protected void DatatoControl()
        {
            if (this.Parameter != null)
            {
                // GetFormName picks the title from Parameter.Type and falls back to the generic
                // title.
                this.FormTitleName = GetFormName(this.Parameter.Type);
                // Trim removes whitespace at both ends here, so " a " becomes "a", before the
                // setter's own TrimStart runs.
                this.Name = string.IsNullOrEmpty(this.Parameter.Name) ? string.Empty : this.Parameter.Name.Trim();
                this.Description = this.Parameter.Description;
                this.Value = string.IsNullOrEmpty(this.Parameter.Value) ? "" : this.Parameter.Value;
                this.Visibility = this.Parameter.Visibility;
                this.Mandatory = this.Parameter.UserInterposal;
                // State is loaded after Visibility, so a stored Hidden state replaces the stored
                // visibility with Invisible.
                this.SelectedState = this.Parameter.State;
                // The next assignment overwrites this one. Neither assignment clears the item
                // list, because the old value is not Set in either case.
                this.SelectedConstraintsType = ConstraintsType.None.ToString(); 

                ValueConstraints valueConstraints = new ValueConstraints(this.Parameter.Constraints);
                // The type string comes from the parsed constraints, so the IsContrainst flags
                // follow what is stored.
                this.SelectedConstraintsType = valueConstraints.Type.ToString();
                if (valueConstraints.Type == ConstraintsType.Range)
                {
                    // The same constraints text is parsed by RangeConstraints twice, once for each
                    // bound.
                    this.ToRangeValue = (new RangeConstraints(this.Parameter.Constraints)).To;
                    this.FromRangeValue = (new RangeConstraints(this.Parameter.Constraints)).From;
                }
                else if (valueConstraints.Type == ConstraintsType.Set)
                {
                    SetConstraints setConstraints = new SetConstraints(this.Parameter.Constraints);
                    if (setConstraints != null)
                    {
                        // Items are appended in stored order to a list that is not cleared here.
                        foreach (string item in setConstraints.Items)
                        {
                            ConstraintsListSet.Add(item);
                        }
                        this.IsCustomizable = setConstraints.Custimzable;
                    }
                }

                // This only takes effect when ShowTypeValue already equals Update.
                if(this.ShowTypeValue == ShowType.Update)
                {
                    this.IsNameEnabled = false;
                }
            }
        }
        /// <summary>
        /// Maps Double, Int and String to their creation titles; any other ParameterType keeps the
        /// generic text-parameter title.
        /// </summary>
        private string GetFormName(ParameterType formType)
        {
            string result = GeneralResources.Studio_TextParam_Title;

            switch (formType)
            {
                case ParameterType.Double:

                    result = GeneralResources.Studio_Param_CreateDoubleParam;
                    break;
                case ParameterType.Int:

                    result = GeneralResources.Studio_Param_CreateIntParam;
                    break;
                case ParameterType.String:

                    result = GeneralResources.Studio_Param_CreateStringParam;
                    break;

            }
            return result;
        }

    }
}
