/*
 * Code-behind for a WPF task form that builds its view model, sets it as DataContext, hands
 * loading, data update and validation to it, and copies view-model values back into the From/To
 * controls.
 */
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using System.Windows.Controls;



namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// Интерфейс взаимодействия для ValidityForm.xaml
    /// </summary>
    public partial class ValidityForm : BaseForm
    {
        /// <summary>
        /// Created once in the constructor, where it receives this form, and used by every handler
        /// below.
        /// </summary>
        private ValidityFormViewModel viewModel;
        public ValidityForm()
        {
            // Runs first so the named XAML controls exist before the view model is given this
            // form.
            InitializeComponent();
            viewModel = new ValidityFormViewModel(this);
            DataContext = viewModel;
            // The view model's load step waits for the Loaded event instead of running in the
            // constructor.
            Loaded += ValidityForm_Load;
        }
        private void ValidityForm_Load(object sender, System.Windows.RoutedEventArgs e)
        {
            viewModel.ValidityForm_Load();
        }

        /// <summary>
        /// The result and the meaning of bUpdate come entirely from the view model.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            return viewModel.UpdateData(bUpdate);
        }

        public override bool BeltariaValidate()
        {
            return viewModel.BeltariaValidate();
        }

        #region Controls Events

        /// <summary>
        /// Each handler below overwrites the control's Text with the matching view-model property,
        /// so the shown text comes from the view model.
        /// </summary>
        private void B1From_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            B1From.Text = viewModel.B1From;
        }

        private void B1To_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            B1To.Text = viewModel.B1To;
        }

        private void CmpFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CmpFrom.Text = viewModel.CmpFrom;
        }

        private void CmpTo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CmpTo.Text = viewModel.CmpTo;
        }

        private void BELTARIAFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BELTARIAFrom.Text = viewModel.BELTARIAFrom;
        }

        private void BELTARIATo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BELTARIATo.Text = viewModel.BELTARIATo;
        }

        private void HanaFrom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            HanaFrom.Text = viewModel.HanaFrom;
        }

        private void HanaTo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            HanaTo.Text = viewModel.HanaTo;
        }
        #endregion
    }
}
