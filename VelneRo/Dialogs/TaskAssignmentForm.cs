/*
 * Builds a fixed-size WinForms dialog with two check-on-click lists, tasks on the left and
 * customers on the right, filled once in the constructor from Task.LoadTasks and
 * Customer.LoadAllCustomers. OK pairs every checked customer with every checked task, so checking
 * 2 customers and 3 tasks makes 6 AssignTask calls. Cancel closes through CancelButton and changes
 * no customer.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class.Task;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELTARIA.Studio.Dialogs
{
  /// <summary>
  /// Assigns the checked tasks (the given ones checked first) to the checked customers, with no
  /// approval yet.
  /// </summary>
  public class TaskAssignmentForm : Form
  {
    private CheckedListBox lstTasks = new CheckedListBox { Left = 12, Top = 12, Width = 300, Height = 250, CheckOnClick = true };
    private CheckedListBox lstCustomers = new CheckedListBox { Left = 324, Top = 12, Width = 300, Height = 250, CheckOnClick = true };
    private Button btnOK = new Button { Text = "OK", Left = 468, Top = 272 };
    private Button btnCancel = new Button { Text = "Cancel", Left = 549, Top = 272, DialogResult = DialogResult.Cancel };

    public TaskAssignmentForm(List<string> preSelectedTaskIDs)
    {
      this.Text = GeneralResources.AssignTask_Title;
      this.ClientSize = new System.Drawing.Size(636, 307);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Controls.AddRange(new Control[] { lstTasks, lstCustomers, btnOK, btnCancel });
      this.CancelButton = btnCancel;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      // Each list shows the named property of its items. The items stay the Task and Customer
      // objects themselves, which btnOK_Click casts back.
      lstTasks.DisplayMember = "TaskName";
      lstCustomers.DisplayMember = "CustomerName";
      try
      {
        // A task starts checked when its TaskID is in preSelectedTaskIDs. That list must not be
        // null, because Contains is called on it for every task.
        foreach (Task task in Task.LoadTasks().Values)
          lstTasks.Items.Add(task, preSelectedTaskIDs.Contains(task.TaskID));
        foreach (Customer customer in Customer.LoadAllCustomers())
          lstCustomers.Items.Add(customer);
      }
      catch (TaskComposerException ex)
      {
        // A TaskComposerException while loading is shown, and the dialog still opens with whatever
        // items were added before the failure.
        MessageBox.Show(ex.Message, GeneralResources.MessageBox_Title_Error);
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      foreach (Customer customer in lstCustomers.CheckedItems)
        foreach (Task task in lstTasks.CheckedItems)
          customer.AssignTask(task.TaskID, false, ApprovalStatus.NotSet, false);
      // OK is set only after every AssignTask call has returned.
      this.DialogResult = DialogResult.OK;
    }
  }
}
