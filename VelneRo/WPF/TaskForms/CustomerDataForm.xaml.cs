/*
 * Code-behind for a customer data page. It builds its view model with a reference to itself and
 * makes it the data context. The load event, UpdateData and BeltariaValidate are all forwarded to
 * the view model. Two buttons edit the view model's consultant list: one adds a consultant picked
 * in an email dialog, the other removes the selected one, and each change is followed by
 * UpdateData(true).
 */
using BELTARIA.Studio.WPF.Dialog;
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// CustomerDataForm.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDataForm : BaseForm
    {
        private CustomerDataFormViewModel viewModel;

        public CustomerDataForm()
        {
            InitializeComponent();
            this.viewModel = new CustomerDataFormViewModel(this);
            this.DataContext = this.viewModel;
            this.Loaded += CustomerDataForm_Load;
        }

        private void CustomerDataForm_Load(object sender, RoutedEventArgs e)
        {
            this.viewModel.CustomerDataForm_Load();
        }

        public override bool UpdateData(bool bUpdate)
        {
            return viewModel.UpdateData(bUpdate);
        }

        public override bool BeltariaValidate()
        {
            return viewModel.BeltariaValidate();
        }

        private void AddSapConstant_Click(object sender, RoutedEventArgs e)
        {
            EmailDialog emailDialog = new EmailDialog();
            // Nothing is added unless the dialog returns true and has produced a consultant.
            if ((bool)emailDialog.ShowDialog() == true && emailDialog.Consultant != null)
            {
                this.viewModel.ConsultantList.Add(emailDialog.Consultant);
                UpdateData(true);
            }
        }

        private void RemoveSapConsultant_Click(object sender, RoutedEventArgs e)
        {
            // With no selected consultant the click does nothing.
            if (this.viewModel.SelectedConsultant != null)
            {
                this.viewModel.ConsultantList.Remove(this.viewModel.SelectedConsultant);
                UpdateData(true);
            }
        }
    }
}
