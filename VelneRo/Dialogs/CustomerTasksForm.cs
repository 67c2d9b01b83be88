/*
 * Shows customers in a tree on the left and the tasks assigned to the selected customer in a grid
 * on the right, where the user can unassign a task or choose one to edit. The constructor loads
 * the customers once and stores each Customer in its tree node's Tag; the selection and unassign
 * handlers cast it back from there. BeforeSelect clears the colors on the old node, and
 * AfterSelect refills the grid and colors the new node. Edit and a double-click store the chosen
 * task ID in EditTaskID and close the dialog with OK so the caller can read it. SelectionChanged
 * decides when Edit and Unassign are enabled.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class.Task;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace BELTARIA.Studio.Dialogs
{
  public class CustomerTasksForm : Form
  {
    /// <summary>
    /// Holds the last task ID set by Edit, a double-click or Unassign, and stays null until one of
    /// them runs.
    /// </summary>
    private string editTaskID;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer WorkContainer;
    private System.Windows.Forms.TreeView CustomerList;
    private System.Windows.Forms.Panel ButtonContainer;
    private System.Windows.Forms.DataGridView TasksData;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnUnassign;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.DataGridViewTextBoxColumn RowTaskID;
    private System.Windows.Forms.DataGridViewTextBoxColumn RowTaskName;
    private System.Windows.Forms.DataGridViewCheckBoxColumn IsGeneric;
    private System.Windows.Forms.DataGridViewTextBoxColumn RowCategory;
    private System.Windows.Forms.DataGridViewTextBoxColumn RowPriority;
    private System.Windows.Forms.DataGridViewTextBoxColumn RowAssignedTime;
    private System.Windows.Forms.DataGridViewTextBoxColumn FromSAP;

    /// <summary>
    /// Read by the caller after the dialog closes. It keeps any ID set by Unassign even when the
    /// dialog closes through Close or Cancel.
    /// </summary>
    public string EditTaskID
    {
      get
      {
        return this.editTaskID;
      }
    }

    public CustomerTasksForm()
    {
      this.InitializeComponent();
      this.LoadCustomer();
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnEdit_Click(object sender, System.EventArgs e)
    {
      // When no row is selected, the dialog still closes with OK and EditTaskID keeps its earlier
      // value.
      if (this.TasksData.SelectedRows.Count > 0)
        this.editTaskID = this.TasksData.SelectedRows[0].Cells["RowTaskID"].Value.ToString();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnUnassign_Click(object sender, System.EventArgs e)
    {
      // The selected node's Tag holds the Customer that LoadCustomer stored there.
      Customer customer = (Customer) this.CustomerList.SelectedNode.Tag;
      try
      {
        // When no row is selected, nothing is unassigned, but the success message below is still
        // shown.
        if (this.TasksData.SelectedRows.Count > 0)
        {
          this.editTaskID = this.TasksData.SelectedRows[0].Cells["RowTaskID"].Value.ToString();
          customer.AssignTask(this.TasksData.SelectedRows[0].Cells["RowTaskID"].Value.ToString(), true, ApprovalStatus.NotSet, true);
          // Once the backend call returns, the row is removed from the grid directly instead of
          // reloading the customer's tasks.
          this.TasksData.Rows.Remove(this.TasksData.SelectedRows[0]);
        }
      }
      catch (Exception ex)
      {
        // Any exception ends the handler with a general message, and the row stays in the grid.
        MessageBox.Show("An error has occurred; try again later.", GeneralResources.MessageBox_Title_Error);
        return;
      }
      MessageBox.Show("Selected tasks unassigned successfully.", GeneralResources.TaskReport_Status_Success);
    }

    private void CustomerList_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // The grid is refilled from the newly selected customer's AssignedTasks. The seven values
      // follow column order, and FromSAP goes last into the hidden column.
      this.TasksData.Rows.Clear();
      foreach (Assignment assignment in ((Customer) e.Node.Tag).AssignedTasks.Values)
      {
        if (assignment.Task.IsGeneric)
          this.TasksData.Rows.Add(assignment.Task.TaskID, assignment.Task.TaskName, assignment.Task.IsGeneric, assignment.Task.Category, assignment.Task.Priority, assignment.AssignedDateTime, assignment.Task.FromSAP);
        else
          this.TasksData.Rows.Add(assignment.Task.TaskID, assignment.Task.TaskName, assignment.Task.IsGeneric, assignment.Task.Category, assignment.Task.Priority, assignment.AssignedDateTime, assignment.Task.FromSAP);
      }
      this.HighlightTreeNode(e.Node);
    }

    private void CustomerList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      // On the first selection there is no earlier node whose colors need resetting.
      if (this.CustomerList.SelectedNode == null)
        return;
      this.UnHighlightTreeNode(this.CustomerList.SelectedNode);
    }

    private void CustomerTasksForm_Load(object sender, System.EventArgs e)
    {
      this.InitialContextText();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      if (disposing && this.TasksData != null)
      {
        this.Font.Dispose();
        this.TasksData.ColumnHeadersDefaultCellStyle.Font.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Colors are set by hand so the chosen customer stays highlighted, and BeforeSelect resets
    /// them before the selection moves.
    /// </summary>
    private void HighlightTreeNode(TreeNode node)
    {
      node.BackColor = SystemColors.Highlight;
      node.ForeColor = SystemColors.HighlightText;
    }

    private void InitialContextText()
    {
        // Localized texts replace the designer defaults at load, while the hidden FromSAP column
        // keeps its header.
        this.Text = GeneralResources.Studio_CustmTask_Title;
        this.RowTaskID.HeaderText = GeneralResources.Task_Column_Guid;
      this.RowTaskName.HeaderText = GeneralResources.Task_Column_Name;
      this.IsGeneric.HeaderText = GeneralResources.Task_Column_GenericTask;
      this.RowCategory.HeaderText = GeneralResources.Task_Column_Category;
      this.RowPriority.HeaderText = GeneralResources.Task_Column_Priority;
      this.RowAssignedTime.HeaderText = GeneralResources.Task_Column_AssignedAt;
      this.btnEdit.Text = GeneralResources.Button_Edit;
      this.btnUnassign.Text = GeneralResources.Button_Unassign;
      this.btnClose.Text = GeneralResources.Button_Close;
    }

    private void InitializeComponent()
    {
      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager component = new ComponentResourceManager(typeof (CustomerTasksForm));
      this.WorkContainer = new System.Windows.Forms.SplitContainer();
      this.CustomerList = new System.Windows.Forms.TreeView();
      this.TasksData = new System.Windows.Forms.DataGridView();
      this.RowTaskID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RowTaskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IsGeneric = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.RowCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RowPriority = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RowAssignedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.FromSAP = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ButtonContainer = new System.Windows.Forms.Panel();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnUnassign = new System.Windows.Forms.Button();
      this.btnEdit = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)this.WorkContainer).BeginInit();
      this.WorkContainer.Panel1.SuspendLayout();
      this.WorkContainer.Panel2.SuspendLayout();
      this.WorkContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)this.TasksData).BeginInit();
      this.ButtonContainer.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      this.WorkContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.WorkContainer.Location = new System.Drawing.Point(0, 0);
      this.WorkContainer.Name = "WorkContainer";
      this.WorkContainer.Panel1.Controls.Add(this.CustomerList);
      this.WorkContainer.Panel2.Controls.Add(this.TasksData);
      this.WorkContainer.Size = new System.Drawing.Size(894, 483);
      this.WorkContainer.SplitterDistance = 203;
      this.WorkContainer.SplitterWidth = 5;
      this.WorkContainer.TabIndex = 0;
      this.CustomerList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomerList.Location = new System.Drawing.Point(0, 0);
      this.CustomerList.Name = "CustomerList";
      this.CustomerList.ShowNodeToolTips = true;
      this.CustomerList.Size = new System.Drawing.Size(203, 483);
      this.CustomerList.TabIndex = 0;
      this.CustomerList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.CustomerList_BeforeSelect);
      this.CustomerList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CustomerList_AfterSelect);
      this.TasksData.AllowUserToAddRows = false;
      cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      cellStyle.BackColor = SystemColors.Control;
      cellStyle.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      cellStyle.ForeColor = SystemColors.WindowText;
      cellStyle.SelectionBackColor = SystemColors.Highlight;
      cellStyle.SelectionForeColor = SystemColors.HighlightText;
      cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.TasksData.ColumnHeadersDefaultCellStyle = cellStyle;
      this.TasksData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.TasksData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowTaskID,
            this.RowTaskName,
            this.IsGeneric,
            this.RowCategory,
            this.RowPriority,
            this.RowAssignedTime,
            this.FromSAP});
      this.TasksData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TasksData.Location = new System.Drawing.Point(0, 0);
      this.TasksData.MultiSelect = false;
      this.TasksData.Name = "TasksData";
      this.TasksData.RowHeadersVisible = false;
      this.TasksData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.TasksData.Size = new System.Drawing.Size(686, 483);
      this.TasksData.TabIndex = 0;
      this.TasksData.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TaskData_CellContentDoubleClick);
      this.TasksData.SelectionChanged += new System.EventHandler(this.TasksData_SelectionChanged);
      this.RowTaskID.HeaderText = "TaskID";
      this.RowTaskID.Name = "RowTaskID";
      this.RowTaskID.ReadOnly = true;
      this.RowTaskName.HeaderText = "Task Name";
      this.RowTaskName.Name = "RowTaskName";
      this.RowTaskName.ReadOnly = true;
      this.RowTaskName.Width = 120;
      this.IsGeneric.HeaderText = "Generic Task";
      this.IsGeneric.Name = "IsGeneric";
      this.IsGeneric.ReadOnly = true;
      this.RowCategory.HeaderText = "Category";
      this.RowCategory.Name = "RowCategory";
      this.RowCategory.ReadOnly = true;
      this.RowCategory.Width = 110;
      this.RowPriority.HeaderText = "Priority";
      this.RowPriority.Name = "RowPriority";
      this.RowPriority.ReadOnly = true;
      this.RowPriority.Width = 90;
      this.RowAssignedTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.RowAssignedTime.HeaderText = "Assigned At";
      this.RowAssignedTime.Name = "RowAssignedTime";
      this.RowAssignedTime.ReadOnly = true;
      this.FromSAP.HeaderText = "FromSAP";
      this.FromSAP.Name = "FromSAP";
      this.FromSAP.Visible = false;
      this.ButtonContainer.Controls.Add(this.btnClose);
      this.ButtonContainer.Controls.Add(this.btnUnassign);
      this.ButtonContainer.Controls.Add(this.btnEdit);
      this.ButtonContainer.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonContainer.Location = new System.Drawing.Point(894, 0);
      this.ButtonContainer.Name = "ButtonContainer";
      this.ButtonContainer.Size = new System.Drawing.Size(150, 483);
      this.ButtonContainer.TabIndex = 1;
      this.btnClose.DialogResult = DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(10, 91);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(128, 27);
      this.btnClose.TabIndex = 7;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      this.btnUnassign.Enabled = false;
      this.btnUnassign.Location = new System.Drawing.Point(10, 58);
      this.btnUnassign.Name = "btnUnassign";
      this.btnUnassign.Size = new System.Drawing.Size(128, 27);
      this.btnUnassign.TabIndex = 6;
      this.btnUnassign.Text = "Unassign";
      this.btnUnassign.UseVisualStyleBackColor = true;
      this.btnUnassign.Click += new System.EventHandler(this.btnUnassign_Click);
      this.btnEdit.Enabled = false;
      this.btnEdit.Location = new System.Drawing.Point(10, 24);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(128, 27);
      this.btnEdit.TabIndex = 5;
      this.btnEdit.Text = "Edit";
      this.btnEdit.UseVisualStyleBackColor = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      this.panel1.Controls.Add(this.WorkContainer);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(894, 483);
      this.panel1.TabIndex = 2;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(1044, 483);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.ButtonContainer);
      this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.Icon = (System.Drawing.Icon) component.GetObject("$this.Icon");
      this.Name = "CustomerTasksForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Customer View";
      this.Load += new System.EventHandler(this.CustomerTasksForm_Load);
      this.WorkContainer.Panel1.ResumeLayout(false);
      this.WorkContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.WorkContainer).EndInit();
      this.WorkContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)this.TasksData).EndInit();
      this.ButtonContainer.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private void LoadCustomer()
    {
      List<Customer> customerList = null;
      try
      {
        // If loading fails, a message is shown and the tree stays empty.
        customerList = Customer.LoadAllCustomers();
      }
      catch (TaskComposerException ex)
      {
        MessageBox.Show(ex.Message, GeneralResources.MessageBox_Title_Error);
        return;
      }
      foreach (Customer customer in customerList)
      {
        TreeNode treeNode = new TreeNode();
        treeNode.Text = customer.CustomerName;
        // This text appears on hover because ShowNodeToolTips is set in InitializeComponent.
        treeNode.ToolTipText = string.Format("System Number: {0}, Installation Number: {1}", customer.SystemNumber, customer.InstallationNumber);
        treeNode.Tag = customer;
        this.CustomerList.Nodes.Add(treeNode);
      }
    }

    /// <summary>
    /// Unassign is enabled for any selected row. Edit is enabled only for the ContactForm,
    /// ControlCenterTask and ObjectConfiguration categories, and only when the hidden FromSAP cell
    /// text is not "true" in any case.
    /// </summary>
    private void TasksData_SelectionChanged(object sender, System.EventArgs e)
    {
      // For example, a selected row with category "ControlCenterTask" and FromSAP "True" enables
      // Unassign but not Edit, while the same row with an empty FromSAP enables both.
      if (this.TasksData.SelectedRows.Count > 0)
      {
        this.btnEdit.Enabled = true;
        this.btnUnassign.Enabled = true;
        // Mono selects a row it adds before its values are set, so an empty cell reads as "".
        string fromSap = Convert.ToString(this.TasksData.SelectedRows[0].Cells["FromSAP"].Value);
        string category = Convert.ToString(this.TasksData.SelectedRows[0].Cells["RowCategory"].Value);
        // The category cell is compared as text against category names of the task database,
        // which no TaskCategory member has.
        if (category == "ContactForm" || category == "ControlCenterTask" || category == "ObjectConfiguration")
        {
          if (string.Equals(fromSap, "true", StringComparison.OrdinalIgnoreCase))
            this.btnEdit.Enabled = false;
          else
            this.btnEdit.Enabled = true;
        }
        else
          this.btnEdit.Enabled = false;
      }
      else
      {
        // With no selection, both actions are disabled, which matches their starting state from
        // InitializeComponent.
        this.btnEdit.Enabled = false;
        this.btnUnassign.Enabled = false;
      }
    }

    private void TaskData_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Whatever cell was double-clicked, the first selected row is used, and its cell 0 is the
      // RowTaskID column.
      DataGridViewRow selectedRow = this.TasksData.SelectedRows[0];
      this.editTaskID = selectedRow.Cells[0].Value.ToString();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void UnHighlightTreeNode(TreeNode node)
    {
      // Resets the node to the tree's default window colors, undoing HighlightTreeNode.
      node.BackColor = SystemColors.Window;
      node.ForeColor = SystemColors.WindowText;
    }
  }
}
