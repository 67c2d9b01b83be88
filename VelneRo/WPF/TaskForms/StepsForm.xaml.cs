/*
 * Code-behind for a form that edits the ordered list of steps in the current task, held in
 * viewModel.Steps. The constructor creates the view model and makes it the DataContext, and the
 * Loaded handler fills it through UpdateData before setting the up/down buttons. Add, remove,
 * reorder and edit handlers change viewModel.Steps, then call BindSteps so the grid shows the
 * change, and most of them then call EnableUpDown. Adding and editing both choose a detail dialog
 * by comparing the step's TechType or type name with known step classes or literal strings, and
 * pass the dialog the step plus its sibling steps. Before an upload step can be edited, the
 * information step must hold a system number and an installation number, which the two static
 * helpers parse from that step's Script.
 */
namespace BELTARIA.Studio.WPF.TaskForms
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Agent.Common.DataAccessing;
    using Agent.Common.Entities;
    using Agent.Console.Globalization;
    using Agent.Service.Business.Steps;
    using Class;
    using TaskHelper = Class.TaskHelper;

    /// <summary>
    /// Interaction logic for StepsForm.xaml.
    /// </summary>
    public partial class StepsForm : BaseForm
    {
        #region Members

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly WPF.ViewModel.TaskForms.StepsFormViewModel viewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StepsForm"/> class.
        /// </summary>
        public StepsForm()
        {
            InitializeComponent();

            // The view model is built with a reference to this form, so it exists before the
            // DataContext is set and before any handler can run.
            viewModel = new WPF.ViewModel.TaskForms.StepsFormViewModel(this);

            // XAML bindings on this form resolve against the view model rather than against the
            // form itself.
            DataContext = viewModel;

            // Loading the data waits for the Loaded event, so UpdateData(false) runs when the form
            // is shown and not while it is being constructed.
            Loaded += StepsForm_Load;
        }

        #endregion

        #region Events

        #region Control Events

        /// <summary>
        /// Handles the Load event of the StepsForm 
        /// 
        ///  
        /// 
        /// control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void StepsForm_Load(object sender, RoutedEventArgs e)
        {
            // Runs before EnableUpDown, so the up/down state is worked out from the step list that
            // has just been loaded.
            UpdateData(false);

            viewModel.EnableUpDown();
        }

        #endregion

        #region Menu Events

        /// <summary>
        /// Update data.
        /// </summary>
        /// <param name="bUpdate">If set to true this instance will be updated.</param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool UpdateData(bool bUpdate)
        {
            // The form keeps no state of its own; the view model's result goes back unchanged to
            // the BaseForm caller.
            return viewModel.UpdateData(bUpdate);
        }

        /// <summary>
        /// Handles the SubmenuOpened event of the NewStep control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NewStep_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // The submenu is rebuilt every time it opens, and clearing it first stops items from
            // an earlier opening from piling up. Its contents depend on the category of the
            // current task.
            NewStepMenuItem.Items.Clear();

            // Sorting the returned list in place orders the menu alphabetically, whatever order
            // the view model returns the step types in.
            List<string> stepList = viewModel.GetEnableSteps(TaskHelper.Instance.Task.Category);
            stepList.Sort();

            foreach (string stepType in stepList)
            {
                MenuItem subMenuItem = new MenuItem();

                subMenuItem.Header = stepType;

                // Tag carries the step type string that NewStep_Click reads back. Name is set to
                // the same string.
                subMenuItem.Tag = stepType;
                subMenuItem.Name = stepType;

                // All generated items share one handler; only the Tag tells them apart.
                subMenuItem.Click += NewStep_Click;

                NewStepMenuItem.Items.Add(subMenuItem);
            }
        }

        /// <summary>
        /// Handles the Click event of the Remove_Step control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Remove_Step_Click(object sender, RoutedEventArgs e)
        {
            // A negative index means no row is selected, so the user gets a warning and nothing
            // changes.
            int rowIndex = viewModel.GetSelectedDatagridIndex();

            if (rowIndex < 0)
            {
                Studio.WPF.Helper.MessageHelper.ShowWarning(GeneralResources.MESSAGE_NORECORDSELECT);
                return;
            }

            // Only Yes goes ahead; No and Cancel both leave the list as it is.
            if (MessageBox.Show(GeneralResources.MESSAGE_CONFIRMDELETESTEP, GeneralResources.APP_NAME, MessageBoxButton.YesNoCancel, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The information step can never be deleted. The double-click edit path for upload
                // steps looks it up through GetCurInformationStep and uses it directly.
                if (viewModel.Steps[rowIndex].TechType == typeof(CurInformationStep).Name)
                {
                    Studio.WPF.Helper.MessageHelper.ShowWarning(GeneralResources.MESSAGE_CANTDELCURINFOSTEP);
                    return;
                }

                // A step whose name another step refers to is kept, so no reference is left
                // pointing at a missing step.
                if (viewModel.FindUsingStep(viewModel.Steps[rowIndex].Name))
                {
                    Studio.WPF.Helper.MessageHelper.ShowWarning(GeneralResources.MESSAGE_STEPNODELETE);
                    return;
                }
                
                // The entry is removed from the model list first, then BindSteps refreshes the
                // grid, because the selection below uses dgSteps.Items, which only matches the
                // list after rebinding.
                viewModel.Steps.RemoveAt(rowIndex);
                viewModel.BindSteps();
                
                // Selection moves to the row above the deleted one. For example, deleting row 3
                // selects row 2, and deleting row 0 leaves nothing selected.
                if (rowIndex >= 1)
                {
                    dgSteps.SelectedIndex = rowIndex - 1;
                    dgSteps.ScrollIntoView(dgSteps.Items[rowIndex - 1]);
                }

                viewModel.EnableUpDown();
            }
        }

        /// <summary>
        /// Handles the Click event of the Step_Up control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Step_Up_Click(object sender, RoutedEventArgs e)
        {
            int index = viewModel.GetSelectedDatagridIndex();

            // Covers both the first row, which cannot move higher, and a negative index, which
            // means nothing is selected.
            if (index <= 0)
            {
                return;
            }

            // Swaps with the row above and then selects the moved step at its new position. For
            // example, with index 4 the entries at 4 and 3 trade places and row 3 is selected, so
            // repeated clicks keep moving the same step.
            viewModel.Swap(index, index - 1);
            viewModel.BindSteps();
            dgSteps.SelectedIndex = index - 1;
            dgSteps.ScrollIntoView(dgSteps.Items[index - 1]);                
            viewModel.EnableUpDown();
        }

        /// <summary>
        /// Handles the Click event of the Step_Down control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Step_Down_Click(object sender, RoutedEventArgs e)
        {
            int index = viewModel.GetSelectedDatagridIndex();

            // The last row cannot move lower; an index of Items.Count - 1 or more returns at once.
            if (index >= dgSteps.Items.Count - 1)
            {
                return;
            }

            // The mirror of Step_Up_Click. With index 2, the entries at 3 and 2 trade places and
            // selection follows the step to row 3.
            viewModel.Swap(index + 1, index);
            viewModel.BindSteps();
            dgSteps.SelectedIndex = index + 1;
            dgSteps.ScrollIntoView(dgSteps.Items[index + 1]);
            viewModel.EnableUpDown();
        }

        /// <summary>
        /// Handles the Click event of the NewStep control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void NewStep_Click(object sender, RoutedEventArgs e)
        {
            // The sender is one of the items built in NewStep_SubmenuOpened, so its Tag holds the
            // chosen step type string.
            MenuItem mnuFile = (MenuItem)sender;

            this.NewStep(mnuFile.Tag.ToString());
        }

        /// <summary>
        /// New step.
        /// </summary>
        /// <param name="stepType">Type of the step.</param>
        private void NewStep(string stepType)
        {
            // Starts as false so that a step type matching no branch opens no dialog and adds
            // nothing.
            bool? dialogResult = false;
            // A fresh entity is handed to the chosen dialog to fill in. The dialog also gets the
            // current step list.
            StepEntity stepEntity = new StepEntity();

            // Dispatch compares the type string with class names or literals. Some branches set
            // TechType and Type before the dialog opens; the others leave both for the dialog to
            // set.
            if (stepType == typeof(CurInformationStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurInformationStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurInformationStepDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = this.GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(CurDbUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurDbUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurDbUploadStepDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(CurB1LogUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurB1LogUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurB1LogUploadStepDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(CurFileUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurFileUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurFileUploadStepDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(QuickStoreProcedureStep).Name)
            {
                // Shares the SQL dialog with SQLStep, but is stored under its own class name with
                // StepType.Other. This lets the edit path tell the two apart.
                stepEntity.TechType = typeof(QuickStoreProcedureStep).Name;
                stepEntity.Type = StepType.Other;

                Studio.WPF.Dialog.Steps.SQLDetailForm dialogBox = new Studio.WPF.Dialog.Steps.SQLDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(SQLStep).Name)
            {
                // A plain SQL step is stored with the TechQuerySql tech type rather than a class
                // name. The edit path accepts that value and two other SQL tech types for the same
                // dialog.
                stepEntity.TechType = DataAccesser.TechQuerySql;
                stepEntity.Type = StepType.Sql;

                Studio.WPF.Dialog.Steps.SQLDetailForm dialogBox = new Studio.WPF.Dialog.Steps.SQLDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(B1CertificationStep).Name)
            {
                Studio.WPF.Dialog.Steps.B1CertificationDetailForm dialogBox = new Studio.WPF.Dialog.Steps.B1CertificationDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(B1VersionStep).Name)
            {
                Studio.WPF.Dialog.Steps.B1VersionDetailForm dialogBox = new Studio.WPF.Dialog.Steps.B1VersionDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(PPMSStep).Name)
            {
                // When at least one step exists, the new PPMS step is prefilled from the last step
                // in the list; with an empty list the dialog opens with a blank entity.
                if (viewModel.Steps != null && viewModel.Steps.Count > 0)
                {
                    PPMSStep.PrefillDataFrom(viewModel.Steps[viewModel.Steps.Count - 1], stepEntity);
                }
                Studio.WPF.Dialog.Steps.PPMSStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.PPMSStepDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == "BatchStep")
            {
                stepEntity.TechType = stepType;
                stepEntity.Type = StepType.Batch;

                Studio.WPF.Dialog.Steps.ScriptDetailForm dialogBox = new Studio.WPF.Dialog.Steps.ScriptDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (stepType == typeof(PowerShellStep).Name)
            {
                // The PowerShell step is chosen by class name but stored as "PowerShell", and the
                // edit path matches that stored string, not the class name.
                stepEntity.TechType = "PowerShell";
                stepEntity.Type = StepType.PowerShell;

                Studio.WPF.Dialog.Steps.ScriptDetailForm dialogBox = new Studio.WPF.Dialog.Steps.ScriptDetailForm(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }
            else if (viewModel.IsBuildInStep(stepType))
            {
                stepEntity.TechType = stepType;
                stepEntity.Type = StepType.Other;

                Studio.WPF.Dialog.Steps.StepDetailFormBase dialogBox = new Studio.WPF.Dialog.Steps.StepDetailFormBase(stepEntity, viewModel.Steps)
                {
                    Owner = GetOwner()
                };

                dialogResult = dialogBox.ShowDialog();
            }

            // Only an explicit true adds the step; false or null, as with a cancelled dialog,
            // discards the entity.
            if (dialogResult == true)
            {
                // Names must be unique. A duplicate is caught only after the dialog closes, and
                // the entity is then dropped with an error message.
                if (!viewModel.FindStepName(stepEntity.Name))
                {
                    viewModel.Steps.Add(stepEntity);
                    viewModel.BindSteps();
                    viewModel.EnableUpDown();

                    return;                    
                }
                Studio.WPF.Helper.MessageHelper.ShowError(
                    string.Format(GeneralResources.Studio_Step_NameExist, stepEntity.Name));
            }
        }

        /// <summary>
        /// Datas the grid_ steps_ double click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DataGrid_Steps_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click edits the selected step and does nothing when no row is selected.
            int rowIndex = viewModel.GetSelectedDatagridIndex();
            if (rowIndex < 0)
            {
                return;
            }

            StepEntity entity = viewModel.Steps[rowIndex];
            if (entity == null)
            {
                return;
            }

            // The edit dialogs get every step except those whose name equals the edited step's
            // name.
            List<StepEntity> otherStepList = new List<StepEntity>();
            bool? dialogResult = false;

            foreach (StepEntity step in viewModel.Steps)
            {
                if (step.Name != entity.Name)
                {
                    otherStepList.Add(step);
                }
            }

            // Editing an upload step first requires the information step to hold both a system
            // number and an installation number. If either is empty, the information dialog is
            // opened first.
            if (entity.TechType == typeof(CurDbUploadStep).Name || entity.TechType == typeof(CurB1LogUploadStep).Name)
            {
                int entityIndex;
                // entityIndex is where the information step sits, so it can be replaced in place
                // below.
                StepEntity curInformationStep = GetCurInformationStep(viewModel.Steps, out entityIndex);

                string systemNumber, installationNumber;
                GetSystemNumberInstallNumber(viewModel.Steps, out systemNumber, out installationNumber);

                if (string.IsNullOrEmpty(systemNumber) || string.IsNullOrEmpty(installationNumber))
                {
                    Studio.WPF.Helper.MessageHelper.ShowInformation(GeneralResources.MESSAGE_FILLSYSNOINSNO);
                    // The information dialog gets every step other than the information step
                    // itself as its sibling list.
                    List<StepEntity> processList = new List<StepEntity>();

                    foreach (StepEntity step in viewModel.Steps)
                    {
                        if (step.Name != curInformationStep.Name)
                        {
                            processList.Add(step);
                        }
                    }

                    Studio.WPF.Dialog.Steps.CurInformationStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurInformationStepDetailForm(curInformationStep, processList)
                    {
                        Owner = this.GetOwner()
                    };

                    dialogResult = dialogBox.ShowDialog();

                    // Cancelling the information dialog cancels the whole edit, and the upload
                    // step's dialog never opens.
                    if (dialogResult == true)
                    {
                        // Inserting at entityIndex pushes the old entry to entityIndex + 1, which
                        // is then removed. For example, with the information step at 0 it is
                        // inserted at 0, the old entry shifts to 1 and is dropped, and the list
                        // length stays the same.
                        viewModel.Steps.Insert(entityIndex, curInformationStep);
                        viewModel.Steps.RemoveAt(entityIndex + 1);
                        viewModel.BindSteps();
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // Reset so that the information dialog's result cannot count as the result of the
            // step's own dialog.
            dialogResult = false;

            if (entity.TechType == typeof(CurInformationStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurInformationStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurInformationStepDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(CurDbUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurDbUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurDbUploadStepDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(CurB1LogUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurB1LogUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurB1LogUploadStepDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(CurFileUploadStep).Name)
            {
                Studio.WPF.Dialog.Steps.CurFileUploadStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.CurFileUploadStepDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(QuickStoreProcedureStep).Name)
            {
                Studio.WPF.Dialog.Steps.SQLDetailForm dialogBox = new Studio.WPF.Dialog.Steps.SQLDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == DataAccesser.TechQuerySql || entity.TechType == DataAccesser.TechNonQuerySql || entity.TechType == DataAccesser.TechStoredProcedure)
            {
                Studio.WPF.Dialog.Steps.SQLDetailForm dialogBox = new Studio.WPF.Dialog.Steps.SQLDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(B1CertificationStep).Name)
            {
                Studio.WPF.Dialog.Steps.B1CertificationDetailForm dialogBox = new Studio.WPF.Dialog.Steps.B1CertificationDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(B1VersionStep).Name)
            {
                Studio.WPF.Dialog.Steps.B1VersionDetailForm dialogBox = new Studio.WPF.Dialog.Steps.B1VersionDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == typeof(PPMSStep).Name)
            {
                Studio.WPF.Dialog.Steps.PPMSStepDetailForm dialogBox = new Studio.WPF.Dialog.Steps.PPMSStepDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == "BatchStep")
            {
                Studio.WPF.Dialog.Steps.ScriptDetailForm dialogBox = new Studio.WPF.Dialog.Steps.ScriptDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (entity.TechType == "PowerShell")
            {
                Studio.WPF.Dialog.Steps.ScriptDetailForm dialogBox = new Studio.WPF.Dialog.Steps.ScriptDetailForm(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            else if (viewModel.IsBuildInStep(entity.TechType))
            {
                Studio.WPF.Dialog.Steps.StepDetailFormBase dialogBox = new Studio.WPF.Dialog.Steps.StepDetailFormBase(entity, otherStepList)
                {
                    Owner = GetOwner()
                };
                dialogResult = dialogBox.ShowDialog();
            }
            // On OK, the entry at rowIndex is replaced with the same insert-then-remove pattern,
            // and the grid is rebound.
            if (dialogResult == true)
            {
                viewModel.Steps.Insert(rowIndex, entity);
                viewModel.Steps.RemoveAt(rowIndex + 1);
                viewModel.BindSteps();
            }
        }
        #endregion

        /// <summary>
        /// Gets the current information step.
        /// </summary>
        /// <param name="stepList">The step list.</param>
        /// <param name="index">The index.</param>
        /// <returns>returns stepEntity.</returns>
        public static StepEntity GetCurInformationStep(List<StepEntity> stepList, out int index)
        {
            // Returns the first step whose TechType is the information step's class name, with its
            // position. When there is none, it returns null and sets index to -1.
            StepEntity stepEntity = null;
            int nStepCount = stepList.Count;
            index = -1;
            for (int i = 0; i < nStepCount; i++)
            {
                if (stepList[i].TechType == typeof(CurInformationStep).Name)
                {
                    stepEntity = stepList[i];
                    index = i;
                    // Stopping at the first match means any later information steps are ignored.
                    break;
                }
            }

            return stepEntity;
        }

        /// <summary>
        /// Gets the system number installation number.
        /// </summary>
        /// <param name="stepList">The step list.</param>
        /// <param name="systemNumber">The system number.</param>
        /// <param name="installationNumber">The installation number.</param>
        public static void GetSystemNumberInstallNumber(List<StepEntity> stepList, out string systemNumber, out string installationNumber)
        {
            int index;
            // Starts from a default request-information object, so when Script is empty the
            // outputs are whatever that fresh object holds.
            CurRequestInformation curDetails = new CurRequestInformation();
            // The result is used without a null check, so stepList must contain an information
            // step or a NullReferenceException follows.
            StepEntity curInformationStep = GetCurInformationStep(stepList, out index);
            if (!string.IsNullOrEmpty(curInformationStep.Script))
            {
                // Both outputs are read from the parsed details, so they reflect only what Parse
                // extracted from the script.
                curDetails.Parse(curInformationStep.Script, null);
            }

            systemNumber = curDetails.SystemNumber;
            installationNumber = curDetails.InstallationNumber;
        }

        /// <summary>
        /// Clicking a cell can change the selected row, so the up/down enablement is recomputed for
        /// it.
        /// </summary>
        private void DataGridCell_Click(object sender, MouseButtonEventArgs e)
        {
            viewModel.EnableUpDown();
        }

        /// <summary>
        /// Mouse-wheel scrolling over the grid is passed to the shared scroll handling in BaseForm.
        /// </summary>
        private void OnDataGridScroll(object sender, MouseWheelEventArgs e)
        {
            OnDataGridScrollEffect(sender, e);
        }
        #endregion
    }
}
