/*
 * Backs the step parameter editor: the left list holds task parameter names not yet on the step,
 * and the right grid holds the step's own parameters as Parameter rows. DatatoControl rebuilds
 * both lists from StepEntity.Parameters and TaskHelper.Instance.Parameters, and the two selection
 * indexes switch the Add and Remove buttons on or off. Direction edits in the grid reach the
 * matching StepParameterEntity through a PropertyChanged subscription on the selected row, so the
 * entity changes as soon as the row changes, with no separate save step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;

namespace BELTARIA.Studio.WPF.ViewModel.Ratings {
    public class StepParametersViewModel : BELTARIABasicViewModel {
        /// <summary>
        /// Sentinel for 'nothing selected'; the setters below treat any other value, even one out
        /// of range, as a selection.
        /// </summary>
        private const int InvalidIndex = -1;

        private StepEntity stepEntity;

        /// <summary>
        /// 步骤数据属性
        /// </summary>
        public StepEntity StepEntity {
            get { return stepEntity; }
            set { stepEntity = value; }
        }

        /// <summary>
        /// 步骤参数List（左）
        /// </summary>
        private ObservableCollection<string> allParameterList = new ObservableCollection<string>();

        /// <summary>
        /// 已设置的步骤参数的Index（右）
        /// </summary>
        private int selectedParameterIndex = InvalidIndex;

        /// <summary>
        /// 已设置的步骤参数的List（右）
        /// </summary>
        private ObservableCollection<Parameter> stepParameters = new ObservableCollection<Parameter>();

        private Parameter selectedGridItem;

        private int selectedStepParameterIndex = InvalidIndex;

        private ObservableCollection<string> directionTypesItem = new ObservableCollection<string>();

        /// <summary>
        /// Both button flags start true, but DatatoControl turns each one off while its index is
        /// still InvalidIndex, so both buttons begin disabled after construction.
        /// </summary>
        private bool isAddbtnEnabled = true;

        private bool isRemovebtnEnabled = true;

        /// <summary>
        /// 步骤参数List（左）
        /// </summary>
        public ObservableCollection<string> AllParameterList {
            get {
                return allParameterList;
            }
            set {
                allParameterList = value;
                this.OnPropertyChanged("AllParameterList");
            }
        }

        /// <summary>
        /// 已设置的步骤参数的Index（右）
        /// </summary>
        public int SelectedParameterIndex {
            get {
                return selectedParameterIndex;
            }
            set {
                selectedParameterIndex = value;
                // Every index except InvalidIndex enables Add; the value is not range-checked
                // against AllParameterList.
                if (selectedParameterIndex != InvalidIndex) {
                    this.IsAddbtnEnabled = true;
                } else {
                    this.IsAddbtnEnabled = false;
                }
                this.OnPropertyChanged("SelectedParameterIndex");
            }
        }

        /// <summary>
        /// 已设置的步骤参数的List（右）
        /// </summary>
        public ObservableCollection<Parameter> StepParameters {
            get {
                return stepParameters;
            }
            set {
                stepParameters = value;
                this.OnPropertyChanged("StepParameters");
            }
        }

        public int SelectedStepParameterIndex {
            get {
                return selectedStepParameterIndex;
            }
            set {
                selectedStepParameterIndex = value;
                // Same rule as SelectedParameterIndex, applied to the Remove button.
                if (selectedStepParameterIndex != InvalidIndex) {
                    this.IsRemovebtnEnabled = true;
                }
                else {
                    this.IsRemovebtnEnabled = false;
                }
                this.OnPropertyChanged("SelectedStepParameterIndex");
            }
        }

        public Parameter SelectedGridItem
        {
            get
            {
                return this.selectedGridItem;
            }
            set
            {
                // Assigning the row that is already selected does nothing, so the handler is never
                // attached twice to one row.
                if (this.selectedGridItem != value)
                {
                    if (this.selectedGridItem != null)
                    {
                        // Detaching from the previous row stops edits on rows that are no longer
                        // selected from reaching OnSelectedParameterChanged, and removes the old
                        // row's reference to this view model.
                        this.selectedGridItem.PropertyChanged -= this.OnSelectedParameterChanged;
                    }

                    this.selectedGridItem = value;
                    this.OnPropertyChanged("SelectedGridItem");

                    if (this.selectedGridItem != null)
                    {
                        this.selectedGridItem.PropertyChanged += this.OnSelectedParameterChanged;
                    }
                }
            }
        }

        public ObservableCollection<string> DirectionTypesItem {
            get
            {
                if (this.directionTypesItem.Count == 0)
                {
                    // Filled on first read with the four ParaDirectionType names, so each choice
                    // parses back in OnSelectedParameterChanged; if an empty collection is
                    // assigned, the next read fills it again.
                    this.directionTypesItem.Add(ParaDirectionType.Input.ToString());
                    this.directionTypesItem.Add(ParaDirectionType.Output.ToString());
                    this.directionTypesItem.Add(ParaDirectionType.InputOutput.ToString());
                    this.directionTypesItem.Add(ParaDirectionType.ReturnValue.ToString());
                }

                return this.directionTypesItem;
            }
            set
            {
                this.directionTypesItem = value;
                this.OnPropertyChanged("DirectionTypesItem");
            }
        }

        public bool IsAddbtnEnabled {
            get {
                return isAddbtnEnabled;
            }
            set {
                isAddbtnEnabled = value;
                this.OnPropertyChanged("IsAddbtnEnabled");
            }
        }

        public bool IsRemovebtnEnabled {
            get {
                return isRemovebtnEnabled;
            }
            set {
                isRemovebtnEnabled = value;
                this.OnPropertyChanged("IsRemovebtnEnabled");
            }
        }

        /// <summary>
        /// Called when property of the parameter changed.
        /// Currently only changing the StepEntity.Parameters if the DirectionType changes.
        /// </summary>
        /// <param name="sender">the parameter</param>
        /// <param name="e">the event</param>
        private void OnSelectedParameterChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Only direction changes are written back; a changed Reference on a row is not copied
            // to the entity.
            if (e.PropertyName == "DirectionType") {
                Parameter para = sender as Parameter;

                if (stepEntity != null && stepEntity.Parameters != null) {
                    foreach (StepParameterEntity step in stepEntity.Parameters) {
                        // Every step parameter with the same reference is updated, not only the
                        // first. A null sender gives a null reference, and TryParse then fails on
                        // the null direction, so nothing is written.
                        if (step.Reference == para?.Reference) {
                            // TryParse is case-sensitive here, so 'Output' becomes
                            // ParaDirectionType.Output, while text that does not parse leaves the
                            // entity's direction as it was.
                            if (System.Enum.TryParse<ParaDirectionType>(para?.DirectionType, out ParaDirectionType paraDirectionType)) {
                                step.DirectionType = paraDirectionType;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化表示数据
        /// </summary>
        /// <param name="objsStepEntity">StepEntity</param>
        public StepParametersViewModel(StepEntity objsStepEntity) {
            StepEntity = objsStepEntity;
            DatatoControl();
        }

        /// <summary>
        /// 将实体数据设置到画面中
        /// </summary>
        public void DatatoControl() {
            // The existing collections are cleared and refilled rather than replaced, so anything
            // already bound to them sees the new contents without a property change for the
            // collection itself.
            StepParameters.Clear();

            // Update the list of step parameters
            if (null != StepEntity) {
                for (int i = 0; i < stepEntity.Parameters.Count; i++) {
                    // Each row copies the reference and the enum name of the direction; for
                    // example, ParaDirectionType.InputOutput becomes the text 'InputOutput'.
                    StepParameters.Add(new Parameter
                    {
                        Reference = stepEntity.Parameters[i].Reference,
                        DirectionType = stepEntity.Parameters[i].DirectionType.ToString()
                    });
                }
            }

            // Build a set of parameter references for fast lookup
            HashSet<string> stepParameterReferences = new HashSet<string>(StepParameters.Select(p => p.Reference));

            // Update the list of available parameters
            AllParameterList.Clear();

            // Iterate through defined task parameters
            foreach (ParameterEntity parameter in TaskHelper.Instance.Parameters) {
                // Flag to indicate if the parameter is already assigned to this step
                bool isParameterAssigned = false;

                // Build the reference name similar to how it appears in StepParameters
                string referenceName = "@" + parameter.Name;

                // A task parameter counts as assigned when its name prefixed with '@' equals a
                // step reference: with task parameters A and B and one step reference '@A', only B
                // is listed on the left.
                if (stepParameterReferences.Contains(referenceName)) {
                    isParameterAssigned = true;
                }

                // Only add parameter to AllParameterList if it's not already assigned
                if (!isParameterAssigned) {
                    AllParameterList.Add(parameter.Name);
                }
            }

            // Refreshes the button states for the current selections; an index kept from before a
            // rebuild still counts as a selection even if the lists shrank.
            if (SelectedParameterIndex == InvalidIndex) {
                IsAddbtnEnabled = false;
            }

            if (SelectedStepParameterIndex == InvalidIndex) {
                IsRemovebtnEnabled = false;
            }
        }
    }
}
