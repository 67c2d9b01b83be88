namespace BELTARIA.Studio.WPF.TaskForms
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Class;
    using ViewModel.TaskForms;

    /// <summary>
    /// Interaction logic for StyleSheetsForm.xaml.
    /// </summary>
    public partial class StyleSheetsForm : BaseForm
    {
        #region Members

        /// <summary>
        /// The view model.
        /// </summary>
        private readonly StyleSheetsFormViewModel viewModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleSheetsForm"/> class.
        /// </summary>
        public StyleSheetsForm()
        {
            InitializeComponent();

            viewModel = new StyleSheetsFormViewModel(this);

            DataContext = viewModel;

            Loaded += StyleSheetsForm_Load;
        }

        #endregion

        #region Events

        #region Control Events

        /// <summary>
        /// Handles the Load event of the StyleSheetsForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void StyleSheetsForm_Load(object sender, RoutedEventArgs e)
        {
            viewModel.StyleSheetsForm_Load();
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
            // Always reports success; changes on this screen are applied through the dialogs as
            // they are made, not through UpdateData.
            return true;
        }

        /// <summary>
        /// Handles the Click event of the New_StyleSheet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void New_StyleSheet_Click(object sender, RoutedEventArgs e)
        {
            Studio.WPF.Dialog.StyleSheets.DetailStyleSheetForm dialogBox = new Studio.WPF.Dialog.StyleSheets.DetailStyleSheetForm(null)
            {
                Owner = GetOwner()
            };

            // The list is refreshed whatever the dialog returns, because the dialog may already
            // have saved.
            dialogBox.ShowDialog();

            viewModel.RefreshStyleSheetList();
        }

        /// <summary>
        /// Handles the Click event of the Remove_StyleSheet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Remove_StyleSheet_Click(object sender, RoutedEventArgs e)
        {
            viewModel.RemoveStyleSheet();
        }

        /// <summary>
        /// Handles the Click event of the ShowDetails_StyleSheet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ShowDetails_StyleSheet_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.SelectedStyleSheetEntity != null 
                && TaskHelper.Instance.StyleSheets != null 
                && TaskHelper.Instance.StyleSheets.Count > 0)
            {
                // Looks the entry up in TaskHelper by name, so the dialog edits the shared
                // instance and not the grid's row object.
                int index =
                    TaskHelper.Instance.StyleSheets.FindIndex(
                        delegate(Agent.Common.Entities.StylesheetEntity item) { return item.Name == viewModel.SelectedStyleSheetEntity.Name; });

                // The dialog opens only when a sheet with the selected name exists, so a deleted
                // or renamed entry does nothing.
                if (index != -1)
                {
                    Studio.WPF.Dialog.StyleSheets.DetailStyleSheetForm dialogBox =
                        new Studio.WPF.Dialog.StyleSheets.DetailStyleSheetForm(TaskHelper.Instance.StyleSheets[index])
                    {
                        Owner = GetOwner()
                    };

                    dialogBox.ShowDialog();

                    viewModel.RefreshStyleSheetList();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the New_Applicant control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void New_Applicant_Click(object sender, RoutedEventArgs e)
        {
            Studio.WPF.Dialog.StyleSheets.DetailApplicantForm dialogBox = new Studio.WPF.Dialog.StyleSheets.DetailApplicantForm(null)
            {
                Owner = GetOwner()
            };

            dialogBox.ShowDialog();

            viewModel.RefreshApplicantList();
        }

        /// <summary>
        /// Handles the Click event of the Remove_Applicant control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Remove_Applicant_Click(object sender, RoutedEventArgs e)
        {
            viewModel.RemoveApplicant();
        }

        /// <summary>
        /// Handles the Click event of the ShowDetails_Applicant control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ShowDetails_Applicant_Click(object sender, RoutedEventArgs e)
        {
            if (viewModel.SelectedApplicantEntity != null 
                && TaskHelper.Instance.Applicants != null 
                && TaskHelper.Instance.Applicants.Count > 0)
            {
                // Matched by name, as for stylesheets; if there are duplicate names, the first one
                // is edited.
                int index =
                    TaskHelper.Instance.Applicants.FindIndex(
                        delegate(Agent.Common.Entities.StylesheetApplicantEntity item) { return item.Name == viewModel.SelectedApplicantEntity.Name; });

                if (index != -1)
                {
                    Studio.WPF.Dialog.StyleSheets.DetailApplicantForm dialogBox =
                        new Studio.WPF.Dialog.StyleSheets.DetailApplicantForm(TaskHelper.Instance.Applicants[index])
                    {
                        Owner = GetOwner()
                    };

                    dialogBox.ShowDialog();

                    viewModel.RefreshApplicantList();
                }
            }
        }

        /// <summary>
        /// Styles the sheets_ data grid row_ mouse right button down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void StyleSheets_DataGridRow_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridRow dataGridRow = sender as DataGridRow;

            if (dataGridRow != null)
            {
                // Right-clicking does not select a row by default, so the clicked row is selected
                // here first. This makes the context-menu actions work on the row under the
                // cursor.
                dgStyleSheets.UnselectAll();
                dataGridRow.IsSelected = true;
                dataGridRow.Focus();
            }
        }

        /// <summary>
        /// Applicants_s the data grid row_ mouse right button down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Applicants_DataGridRow_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridRow dataGridRow = sender as DataGridRow;

            if (dataGridRow != null)
            {
                // Same as for stylesheets, so that Remove and Show Details work on the row that
                // was right-clicked.
                dgApplicants.UnselectAll();
                dataGridRow.IsSelected = true;
                dataGridRow.Focus();
            }
        }

        /// <summary>
        /// Called when [data grid scroll].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void OnDataGridScroll(object sender, MouseWheelEventArgs e)
        {
            OnDataGridScrollEffect(sender, e);
        }
        #endregion

        #endregion
    }
}
