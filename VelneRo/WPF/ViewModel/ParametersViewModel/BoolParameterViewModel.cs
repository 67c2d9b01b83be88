using System;
using System.Collections.ObjectModel;
using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.ParametersViewModel {
    /// <summary>
    /// BOOLパラメータ名称設定ViewModelクラス
    /// </summary>
    public class BoolParameterViewModel : BELTARIABasicViewModel {
        #region Fields

        private ParameterEntity parameter = new ParameterEntity();
        private Dialog.Parameters.ShowType showType;
        private bool isNameEnabled = true;
        private bool isVisibilityEnabled = true;
        private ObservableCollection<String> stateItem = new ObservableCollection<string>();

        #endregion Fields
        /// <summary>
        /// Parameter
        /// </summary>
        public ParameterEntity Parameter {
            get { return parameter; }
            set { parameter = value; }
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolParameterViewModel"/> class.
        /// </summary>
        /// <param name="paramEntity">The param entity.</param>
        public BoolParameterViewModel(ParameterEntity paramEntity) {
            // The dialog edits a copy, so cancelling leaves the caller's entity unchanged.
            Parameter = ParameterEntity.Copy(paramEntity);
            DatatoControl();
        }


        #endregion Constructors
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public String Name {
            get {
                return parameter.Name;
            }
            set {
                parameter.Name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart(new char[] { });
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is name enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is name enabled; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsNameEnabled {
            get {
                return isNameEnabled;
            }

            set {
                isNameEnabled = value;
                OnPropertyChanged("IsNameEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public String Description {
            get {
                return parameter.Description;
            }
            set {
                parameter.Description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public String Value {
            get {
                return parameter.Value;
            }
            set {
                parameter.Value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visibility enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is visibility enabled; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsVisibilityEnabled {
            get {
                return isVisibilityEnabled;
            }

            set {
                isVisibilityEnabled = value;
                OnPropertyChanged("IsVisibilityEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>The visibility.</value>
        public VisibilityType Visibility {
            get {
                return parameter.Visibility;
            }

            set {
                parameter.Visibility = value;
                OnPropertyChanged("Visibility");
            }
        }

        /// <summary>
        /// Gets or sets the mandatory.
        /// </summary>
        /// <value>The mandatory.</value>
        public UserInterposalType Mandatory {
            get {
                return parameter.UserInterposal;
            }

            set {
                parameter.UserInterposal = value;
                OnPropertyChanged("Mandatory");
            }
        }
        /// <summary>
        /// State
        /// </summary>
        public ObservableCollection<String> StateItem {
            get {
                if (stateItem.Count == 0) {
                    stateItem.Add(StateType.Const.ToString());
                    stateItem.Add(StateType.Enable.ToString());
                    stateItem.Add(StateType.Disable.ToString());
                }
                return stateItem;
            }
            set {
                stateItem = value;
                OnPropertyChanged("StateItem");
            }
        }
        /// <summary>
        /// SelectedState
        /// </summary>
        public StateType SelectedState {
            get {
                return parameter.State;
            }
            set {
                parameter.State = value;
                OnPropertyChanged("SelectedState");
                // A state of Enable locks visibility to hidden; any other state unlocks it but
                // keeps the current visibility.
                IsVisibilityEnabled = !(SelectedState == StateType.Enable);
                if (!IsVisibilityEnabled) {
                    Visibility = VisibilityType.Invisible;
                }
            }
        }
        #region Properties

        /// <summary>
        /// パラメータ対話窗口で遷移元（新規、コピー新規、編集）を示すプロパティ
        /// </summary>
        public Dialog.Parameters.ShowType ShowTypeValue {
            get {
                return showType;
            }
            set {
                showType = value;
                // The name can be edited only when the dialog was opened to create a new
                // parameter.
                IsNameEnabled  = ShowTypeValue == Dialog.Parameters.ShowType.New;
            }
        }


        #endregion Properties

        #region Methods

        /// <summary>
        /// Datatoes the control.
        /// </summary>
        protected void DatatoControl() {
            if (null != Parameter) {
                // Name
                Name = string.IsNullOrEmpty(Parameter.Name) ? "" : Parameter.Name;

                // Description
                Description = string.IsNullOrEmpty(Parameter.Description) ? "" : Parameter.Description;

                // Default value
                Value = string.IsNullOrWhiteSpace(Parameter.Value) ? "False" : Parameter.Value;

                // Visibility
                this.Visibility = Parameter.Visibility;

                // Mandatory
                this.Mandatory = Parameter.UserInterposal;

                // State
                this.SelectedState = Parameter.State;
            }
        }

        #endregion Methods
    }
}
