/*
 * Code-behind for the general settings page, forwarding load, UpdateData and BeltariaValidate to
 * its view model. It filters what can be typed into the version box. When the execution mode combo
 * box changes, it writes the new mode to the shared task and asks the schedule page to update.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// GeneralForm.xaml 的交互逻辑
    /// </summary>
    public partial class GeneralForm : BaseForm
    {
        private GeneralFormViewModel viewModel;

        public GeneralForm()
        {
            InitializeComponent();
            this.viewModel = new GeneralFormViewModel(this);
            this.DataContext = this.viewModel;
            this.Loaded += GeneralForm_Load;
        }

        private void GeneralForm_Load(object sender, RoutedEventArgs e)
        {
            this.viewModel.GeneralForm_Load();
        }

        public override bool UpdateData(bool bUpdate)
        {
            return this.viewModel.UpdateData(bUpdate);
        }

        public override bool BeltariaValidate()
        {
            return this.viewModel.BeltariaValidate();
        }

        private void VersionTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the newly typed text is matched, not the whole box: "7" or "-" passes, while
            // "a" or "1.5" is blocked by marking the event handled.
            e.Handled = !Regex.IsMatch(e.Text, @"^-?\d*$");
        }

        private void ExecutionModeSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBoxItem selectedComboBoxItem = ExecutionModeComboBox.SelectedItem as System.Windows.Controls.ComboBoxItem;
            if (selectedComboBoxItem != null)
            {
                // The item's displayed text must spell an ExecutionModeType member exactly, since
                // Enum.Parse is called without an ignore-case flag.
                ExecutionModeType executionMode = (ExecutionModeType)Enum.Parse(typeof(ExecutionModeType), selectedComboBoxItem.Content.ToString());

                TaskHelper.Instance.Task.ExecutionMode = executionMode;

                // The schedule page held by TaskFormContainer is then told to UpdateData(false),
                // so it runs after the mode has been written to the task.
                TaskFormContainer.GetForm(typeof(ScheduleForm)).UpdateData(false);
            }
        }
    }
}
