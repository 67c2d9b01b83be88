/*
 * Code-behind for the task's parameter list page, which adds, edits and deletes ParameterEntity
 * items in its view model and rebinds the grid after each change. Each "new" menu item creates an
 * empty entity of one ParameterType and opens the dialog class for that type in New mode; Int,
 * String and Double share the text dialog. Double-clicking a row opens the matching dialog for
 * that entity in Update mode. UpdateData rebinds before deferring to the base form.
 */
using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Dialog.Parameters;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.TaskForms;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// ParametersForm.xaml 的交互逻辑
    /// </summary>
    public partial class ParametersForm : BaseForm
    {
        private ParametersFormViewModel viewModel;

        public ParametersForm()
        {
            InitializeComponent();
            this.viewModel = new ParametersFormViewModel(this);
            this.DataContext = this.viewModel;
            this.Loaded += ParametersForm_Load;
        }

        private void ParametersForm_Load(object sender, RoutedEventArgs e)
        {
            this.viewModel.ParametersForm_Load();
        }

        public override bool UpdateData(bool bUpdate)
        {
            // The grid is rebound from Parameters before the base implementation runs, whatever
            // bUpdate is.
            viewModel.BindParameters();
            return base.UpdateData(bUpdate);
        }

        private void NewBoolParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Each handler builds a fresh entity with only its Type set and hands it, with
            // ShowType.New, to the shared add loop below.
            var boolpf = new BoolParameterForm(new ParameterEntity { Type = ParameterType.Boolean }, ShowType.New);
            AddNewParameter_WpfForm(boolpf);
        }

        private void NewIntParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var intpf = new TextParameterForm(new ParameterEntity { Type = ParameterType.Int }, ShowType.New);
            AddNewParameter_WpfForm(intpf);
        }

        private void NewStringParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var strpf = new TextParameterForm(new ParameterEntity { Type = ParameterType.String }, ShowType.New);
            AddNewParameter_WpfForm(strpf);
        }

        private void NewDoubleParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var doublepf = new TextParameterForm(new ParameterEntity { Type = ParameterType.Double }, ShowType.New);
            AddNewParameter_WpfForm(doublepf);
        }

        private void NewDTParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var dtpf = new DateTimeParameterForm(new ParameterEntity { Type = ParameterType.DateTime }, ShowType.New);
            AddNewParameter_WpfForm(dtpf);
        }

        private void NewFileParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var filepf = new FilePathParameterForm(new ParameterEntity { Type = ParameterType.File }, ShowType.New);
            AddNewParameter_WpfForm(filepf);
        }

        private void NewFolderParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var folderpf = new FolderPathParameterForm(new ParameterEntity { Type = ParameterType.Folder }, ShowType.New);
            AddNewParameter_WpfForm(folderpf);
        }

        private void NewListParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var listpf = new ListParameterForm(new ParameterEntity { Type = ParameterType.List }, ShowType.New);
            AddNewParameter_WpfForm(listpf);
        }

        /// <summary>
        /// The dialog is shown until it gives a name not yet in the list, or the user cancels. A
        /// duplicate name shows an error and opens a form of the same kind again. Cancelling adds nothing.
        /// </summary>
        private void AddNewParameter_WpfForm(ParameterBaseForm form)
        {
            // done turns true only after a successful add; the cancel branch leaves through break
            // instead.
            var done = false;
            while (!done)
            {
                // Owner is set on every pass because after a duplicate name the loop holds a newly
                // created form.
                form.Owner = GetOwner();
                if ((bool)form.ShowDialog())
                {
                    // FindParameter returns true when the name is already in use, so only an
                    // unused name reaches the add branch.
                    if (!viewModel.FindParameter(form.Parameter.Name))
                    {
                        viewModel.Parameters.Add(form.Parameter);
                        // The grid is rebound right after the add, and setting done ends the loop.
                        viewModel.BindParameters();
                        done = true;
                    }
                    else
                    {
                        // The message names the rejected name: a second "Count" puts "Count" into
                        // the text.
                        MessageHelper.ShowError(string.Format(GeneralResources.Studio_Params_NameExist, form.Parameter.Name));
                        // A closed window cannot be shown again: the same kind opens afresh with what was typed.
                        form = (ParameterBaseForm)System.Activator.CreateInstance(form.GetType(), form.Parameter, ShowType.New);
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Deleting needs a selected row and a Yes to the confirmation; the entity is then removed
        /// from Parameters and the grid rebound.
        /// </summary>
        private void DeleteParamMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var selParam = viewModel.GetSelectedParameter();
            if (selParam == null)
            {
                MessageHelper.ShowWarning(GeneralResources.Studio_Param_NoSelect);
                return;
            }

            if (MessageHelper.ShowQuestion(GeneralResources.Studio_Params_DelParam) == MessageBoxResult.Yes)
            {
                viewModel.Parameters.Remove(selParam);
                viewModel.BindParameters();
            }
        }

        private void DataGrid_Parameters_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click with no selected row is ignored.
            var selParam = viewModel.GetSelectedParameter();
            if (selParam == null)
            {
                return;
            }

            OpenWpfParameterForm(selParam);
        }

        /// <summary>
        /// Opens the edit dialog that matches the entity's Type in ShowType.Update mode. A type
        /// with no case here leaves form null, and the method returns without showing anything.
        /// </summary>
        private void OpenWpfParameterForm(ParameterEntity parameter)
        {
            ParameterBaseForm form = null;
            // Int, String and Double all map to TextParameterForm, the same as when adding.
            switch (parameter.Type)
            {
                case ParameterType.Boolean:
                    form = new BoolParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.Double:
                    form = new TextParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.DateTime:
                    form = new DateTimeParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.File:
                    form = new FilePathParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.Folder:
                    form = new FolderPathParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.Int:
                    form = new TextParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.List:
                    form = new ListParameterForm(parameter, ShowType.Update);
                    break;

                case ParameterType.String:
                    form = new TextParameterForm(parameter, ShowType.Update);
                    break;
            }
            if (form == null)
            {
                return;
            }
            // form.Parameter is set to the same entity the constructor received before the dialog
            // is shown.
            form.Parameter = parameter;
            form.Owner = GetOwner();
            // Only a true dialog result rebinds the grid; any other result leaves it as it was.
            if ((bool)form.ShowDialog())
            {
                viewModel.BindParameters();
            }
        }

        private void OnDataGridScroll(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Mouse-wheel scrolling over the grid is handed on to OnDataGridScrollEffect with the
            // same sender and arguments.
            OnDataGridScrollEffect(sender, e);
        }
    }
}
