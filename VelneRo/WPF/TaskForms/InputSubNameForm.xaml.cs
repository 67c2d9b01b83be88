/*
 * Modal dialog that asks for a sub-workflow name. OK closes it with a true result only when the
 * trimmed name is non-empty and is not already a key of the task's sub-workflow dictionary.
 * Otherwise a warning is shown and the window stays open. The view model field is public, so the
 * caller can read the name afterwards.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using Microsoft.Win32;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.TaskForms;
using System.Windows;

namespace BELTARIA.Studio.WPF.TaskForms
{
    /// <summary>
    /// InputSubNameForm.xaml 的交互逻辑
    /// </summary>
    public partial class InputSubNameForm : Window
    {
        public InputSubNameViewModel viewModel;

        public InputSubNameForm()
        {
            InitializeComponent();
            this.viewModel = new InputSubNameViewModel();
            this.DataContext = this.viewModel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            string strSubName = this.viewModel.Name.Trim();
            if (string.IsNullOrEmpty(strSubName))
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_SUBNAMEEMPTY);
                return;
            }

            foreach (var item in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                // Keys are compared with ordinary string equality, so "Sub1" and "sub1" count as
                // different names.
                if (item.Key == strSubName)
                {
                    MessageHelper.ShowWarning(GeneralResources.MESSAGE_SUBALREADYEXIST);
                    return;
                }
            }

            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }
    }
}
