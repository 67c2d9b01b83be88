/*
 * Lets the user tick tasks and assign the ticked ones to a single customer. The constructor loads
 * the given task list and customer into the shared view-model instance and binds it. The checkbox
 * handlers keep the select-all box and the CanAssign flag in step with the rows. The assign
 * handler writes each ticked task to the customer and closes the dialog with a true result.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.TaskManagement.ViewModels;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPCustomerAssignTaskForm.xaml
    /// </summary>
    public partial class RSPCustomerAssignTaskForm
    {
        /// <summary>
        /// This is the shared Instance, so its TaskList and Customer are overwritten each time a
        /// form is constructed.
        /// </summary>
        RSPCustomerAssignTaskViewModel customerAssignTaskViewModel = null;

        public RSPCustomerAssignTaskForm(ObservableCollection<AssignTask> assignTasks, Studio.Class.Task.Customer customer)
        {
            InitializeComponent();
            customerAssignTaskViewModel = RSPCustomerAssignTaskViewModel.Instance;
            customerAssignTaskViewModel.TaskList = assignTasks;
            customerAssignTaskViewModel.Customer = customer;
            DataContext = customerAssignTaskViewModel;
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Select-all is checked only when no task is unchecked, so an empty list leaves it
            // checked.
            chkSelectAll.IsChecked = !customerAssignTaskViewModel.TaskList.Any(o => o.Checked == false);
            customerAssignTaskViewModel.CanAssign = true;
        }

        private void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                customerAssignTaskViewModel.TaskList.Where(o => o.Checked).ToList()
                        .ForEach(task =>
                        {
                            // Tasks whose entity has FromSAP set are assigned with approval
                            // NotSet, and all others as Approved.
                            customerAssignTaskViewModel.Customer.AssignTask(task.TaskEntity.TaskID, false,
                                                                            task.TaskEntity.FromSAP ? ApprovalStatus.NotSet : ApprovalStatus.Approved, true); 
                        });

                BELTARIAMessageBox.ShowInfo(GeneralResources.MessageBox_AssignSuccess);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                App.ShowErrorMsg(ex);
            }
        }

        private void chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // The nullable IsChecked is cast to bool, and every task takes the select-all state.
            customerAssignTaskViewModel.TaskList.ToList().ForEach(o => o.Checked = (bool)chkSelectAll.IsChecked);
            customerAssignTaskViewModel.CanAssign = true;
        }


    }
}
