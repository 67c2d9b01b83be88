/*
 * Backs a list-style parameter form where the user picks a state and an extensive parameter type
 * from string lists. The constructor works on ParameterEntity.Copy of the given entity, and Name,
 * SelectedState and SelectedType read and write that entity directly. Both option lists fill
 * themselves on first read, and ShowTypeValue decides whether Name may be edited.
 */
using System;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.Dialog.Parameters;

namespace BELTARIA.Studio.WPF.ViewModel.ParametersViewModel
{
    public class ListParameterViewModel : BELTARIABasicViewModel
    {
        #region[Variable]

        public ParameterEntity Parameter { get; set; } = new ParameterEntity();
        private bool isNameEnabled = true;
        private ShowType showType;
        private ObservableCollection<string> stateItem = new ObservableCollection<string>();
        private ObservableCollection<string> type = new ObservableCollection<string>();
        #endregion

        public ListParameterViewModel(ParameterEntity paramEntity)
        {
            this.Parameter = ParameterEntity.Copy(paramEntity);
            this.DatatoControl();
        }


        public string Name
        {
            get { return this.Parameter.Name; }
            set
            {
                // Null or empty becomes empty, and only leading whitespace is trimmed.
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


        public ObservableCollection<string> StateItem
        {
            get
            {
                // Filled on first read with None, Hidden and Disabled, and only when the current
                // collection is empty.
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
                // Only stores the state. Unlike the date-time and text forms, choosing Hidden here
                // changes no visibility setting.
                this.Parameter.State = value;
                OnPropertyChanged(nameof(SelectedState));
            }
        }

        public ObservableCollection<string> Type
        {
            get
            {
                // Filled on first read with the names of five ExtensiveParameterType values. The
                // list holds strings, while SelectedType holds the enum value.
                if (type.Count == 0)
                {   
                    type.Add(ExtensiveParameterType.DateTime.ToString());
                    type.Add(ExtensiveParameterType.FilePath.ToString());
                    type.Add(ExtensiveParameterType.FolderPath.ToString());
                    type.Add(ExtensiveParameterType.UserSpecifiedFolderPath.ToString());
                    type.Add(ExtensiveParameterType.UserSpecifiedFilePath.ToString());
                }
                return type;
            }
            set
            {
                type = value;
                OnPropertyChanged(nameof(Type));
            }
        }
        public ExtensiveParameterType SelectedType
        {
            get { return this.Parameter.XType; }
            set
            {
                this.Parameter.XType = value;
                OnPropertyChanged(nameof(SelectedType));
            }
        }

        public ShowType ShowTypeValue
        {
            get { return showType; }
            set
            {
                showType = value;
                // Name is editable only for New.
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
                // Reassigning XType and State through their setters keeps the same values but
                // raises change events, so the view picks them up.
                this.Name = string.IsNullOrEmpty(this.Parameter.Name) ? "" : this.Parameter.Name;
                this.SelectedType = Parameter.XType;
                this.SelectedState = Parameter.State;
            }
        }
    }
}
