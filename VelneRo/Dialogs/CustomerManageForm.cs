/*
 * Lists every customer in a read-only grid with one selectable row at a time, showing system
 * number, installation number and name, and lets the user add, update or delete entries. The
 * constructor fills the grid through LoadData, and the Load event then swaps in localized texts.
 * Add and Update open a CustomerForm modally and pass this manager to it. Delete sends the current
 * row's three values to Customer.Delete and reloads the list.
 */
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
  public class CustomerManageForm : Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.DataGridView dataGridCustomers;
    private System.Windows.Forms.DataGridViewTextBoxColumn SystemNumber;
    private System.Windows.Forms.DataGridViewTextBoxColumn InstallationNumber;
    private System.Windows.Forms.DataGridViewTextBoxColumn CustomerName;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnUpdate;

    // Methods
    public CustomerManageForm()
    {
      // InitializeComponent has to run first because LoadData adds rows to the grid it creates.
      this.InitializeComponent();
      this.LoadData();
    }

    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      // The dialog gets a reference to this manager, and this handler does not reload the grid
      // after the dialog closes.
      Dialogs.CustomerForm customerForm = new Dialogs.CustomerForm(true, this);
      customerForm.ShowDialog(this);
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void btnDelete_Click(object sender, System.EventArgs e)
    {
      // Deletion goes ahead only when a row is current and the user answers Yes; in every other
      // case nothing changes.
      if (this.dataGridCustomers.CurrentRow != null && MessageBox.Show(GeneralResources.MessageBox_DelCusInfo, GeneralResources.MessageBox_Title_Information, MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        // Cells are read by position: 0 is the system number, 1 the installation number and 2 the
        // name, matching the column order set in InitializeComponent.
        Customer.Delete(this.dataGridCustomers.CurrentRow.Cells[0].Value.ToString(), this.dataGridCustomers.CurrentRow.Cells[1].Value.ToString(), this.dataGridCustomers.CurrentRow.Cells[2].Value.ToString());
        this.LoadData();
      }
    }

    private void btnUpdate_Click(object sender, System.EventArgs e)
    {
      // MultiSelect is off and FullRowSelect is on, so at most one row is selected and index 0 is
      // that row.
      if (this.dataGridCustomers.SelectedRows.Count > 0)
      {
        Dialogs.CustomerForm customerForm = new Dialogs.CustomerForm(false, this);
        // The dialog's text boxes are filled from the selected row before it is shown, and false
        // is passed where the Add path passes true.
        customerForm.txtSystemNumber.Text = this.dataGridCustomers.SelectedRows[0].Cells[0].Value.ToString();
        customerForm.txtInstallNumber.Text = this.dataGridCustomers.SelectedRows[0].Cells[1].Value.ToString();
        customerForm.txtCustomerName.Text = this.dataGridCustomers.SelectedRows[0].Cells[2].Value.ToString();
        customerForm.ShowDialog(this);
      }
    }

    private void CustomerManageForm_Load(object sender, System.EventArgs e)
    {
      // At load, localized resources replace the header and button texts set in
      // InitializeComponent.
      this.InitialContextText();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitialContextText()
    {
      this.Text = GeneralResources.Customers_Label;
      this.CustomerName.HeaderText = GeneralResources.Customers_Column_Name;
      this.SystemNumber.HeaderText = GeneralResources.Company_Column_SystemNo;
      this.InstallationNumber.HeaderText = GeneralResources.Connection_Label_InstallNo;
      this.btnAdd.Text = GeneralResources.Button_Add;
      this.btnUpdate.Text = GeneralResources.Button_Update;
      this.btnDelete.Text = GeneralResources.Button_Delete;
      this.btnClose.Text = GeneralResources.Button_Close;
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager component = new System.ComponentModel.ComponentResourceManager(typeof(CustomerManageForm));
      this.dataGridCustomers = new System.Windows.Forms.DataGridView();
      this.SystemNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.InstallationNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnUpdate = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)this.dataGridCustomers).BeginInit();
      this.SuspendLayout();
      this.dataGridCustomers.AllowUserToAddRows = false;
      this.dataGridCustomers.AllowUserToDeleteRows = false;
      this.dataGridCustomers.AllowUserToResizeRows = false;
      this.dataGridCustomers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridCustomers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SystemNumber,
            this.InstallationNumber,
            this.CustomerName});
      this.dataGridCustomers.Location = new System.Drawing.Point(12, 12);
      this.dataGridCustomers.MultiSelect = false;
      this.dataGridCustomers.Name = "dataGridCustomers";
      this.dataGridCustomers.ReadOnly = true;
      this.dataGridCustomers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridCustomers.Size = new System.Drawing.Size(484, 257);
      this.dataGridCustomers.TabIndex = 0;
      this.SystemNumber.HeaderText = "System Number";
      this.SystemNumber.MaxInputLength = 19;
      this.SystemNumber.MinimumWidth = 19;
      this.SystemNumber.Name = "SystemNumber";
      this.SystemNumber.ReadOnly = true;
      this.SystemNumber.Width = 120;
      this.InstallationNumber.HeaderText = "Installation Number";
      this.InstallationNumber.MaxInputLength = 10;
      this.InstallationNumber.MinimumWidth = 10;
      this.InstallationNumber.Name = "InstallationNumber";
      this.InstallationNumber.ReadOnly = true;
      this.InstallationNumber.Width = 120;
      this.CustomerName.HeaderText = "Customer Name";
      this.CustomerName.MaxInputLength = 255;
      this.CustomerName.MinimumWidth = 20;
      this.CustomerName.Name = "CustomerName";
      this.CustomerName.ReadOnly = true;
      this.CustomerName.Width = 200;
      this.btnAdd.Location = new System.Drawing.Point(521, 31);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 1;
      this.btnAdd.Text = "Add";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      this.btnDelete.Location = new System.Drawing.Point(521, 89);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(75, 23);
      this.btnDelete.TabIndex = 3;
      this.btnDelete.Text = "Delete";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      this.btnClose.Location = new System.Drawing.Point(521, 246);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 4;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      this.btnUpdate.Location = new System.Drawing.Point(521, 60);
      this.btnUpdate.Name = "btnUpdate";
      this.btnUpdate.Size = new System.Drawing.Size(75, 23);
      this.btnUpdate.TabIndex = 2;
      this.btnUpdate.Text = "Update";
      this.btnUpdate.UseVisualStyleBackColor = true;
      this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(615, 290);
      this.Controls.Add(this.btnUpdate);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.dataGridCustomers);
      this.Icon = (System.Drawing.Icon)component.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.Name = "CustomerManageForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Customers";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.CustomerManageForm_Load);
      ((System.ComponentModel.ISupportInitialize)this.dataGridCustomers).EndInit();
      this.ResumeLayout(false);

    }

    public void LoadData()
    {
      // Rows are cleared first so a reload replaces the list instead of adding to it; if loading
      // fails, the grid stays empty after the error message.
      this.dataGridCustomers.Rows.Clear();
      List<Customer> customerList = null;
      try
      {
        customerList = Customer.LoadAllCustomers();
      }
      catch (TaskComposerException ex)
      {
        MessageBox.Show(ex.Message, GeneralResources.MessageBox_Title_Error);
        return;
      }
      // Values are added in grid column order: system number, installation number, then name.
      foreach (Customer customer in customerList)
        this.dataGridCustomers.Rows.Add(customer.SystemNumber, customer.InstallationNumber, customer.CustomerName);
    }
  }
}
