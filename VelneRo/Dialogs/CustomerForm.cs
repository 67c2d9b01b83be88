/*
 * A dialog that checks three text fields and either inserts a new customer through Customer.Insert
 * or changes an existing customer's name through Customer.Update. It then has the owning
 * CustomerManageForm reload its list before closing with OK.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class.Task;
using System;
using System.Windows.Forms;

namespace BELTARIA.Studio.Dialogs
{
  /// <summary>
  /// Adds a customer, or changes an existing one's name (its numbers are its key), for the
  /// customer list, which it reloads.
  /// </summary>
  public class CustomerForm : Form
  {
    private readonly bool isNew;
    private readonly CustomerManageForm customers;
    /// <summary>
    /// The MaxLength values limit input to 19, 10 and 255 characters.
    /// </summary>
    public TextBox txtSystemNumber = new TextBox { Left = 150, Top = 12, Width = 200, MaxLength = 19 };
    public TextBox txtInstallNumber = new TextBox { Left = 150, Top = 42, Width = 200, MaxLength = 10 };
    public TextBox txtCustomerName = new TextBox { Left = 150, Top = 72, Width = 200, MaxLength = 255 };
    private Button btnOK = new Button { Text = "OK", Left = 194, Top = 110 };
    private Button btnCancel = new Button { Text = "Cancel", Left = 275, Top = 110, DialogResult = DialogResult.Cancel };

    public CustomerForm(bool isNew, CustomerManageForm customers)
    {
      this.isNew = isNew;
      this.customers = customers;
      this.Text = GeneralResources.Customers_Label;
      this.ClientSize = new System.Drawing.Size(370, 145);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterParent;
      // When editing, both numbers are read-only because Update finds the row by them; only the
      // name can change.
      this.txtSystemNumber.ReadOnly = this.txtInstallNumber.ReadOnly = !isNew;
      this.Controls.Add(new Label { Text = "System Number", Left = 12, Top = 15, Width = 130 });
      this.Controls.Add(new Label { Text = "Installation Number", Left = 12, Top = 45, Width = 130 });
      this.Controls.Add(new Label { Text = "Customer Name", Left = 12, Top = 75, Width = 130 });
      this.Controls.AddRange(new Control[] { txtSystemNumber, txtInstallNumber, txtCustomerName, btnOK, btnCancel });
      this.AcceptButton = btnOK;
      this.CancelButton = btnCancel;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Values are trimmed before the checks and before saving, so input of only spaces counts as
      // empty.
      string systemNumber = txtSystemNumber.Text.Trim(), installationNumber = txtInstallNumber.Text.Trim();
      if (systemNumber.Length == 0 || installationNumber.Length == 0 || txtCustomerName.Text.Trim().Length == 0)
      {
        MessageBox.Show("Enter the system number, the installation number and the customer name.", GeneralResources.MessageBox_Title_Error);
        return;
      }
      // The duplicate check applies only to new customers, since an edit keeps its existing
      // numbers.
      if (isNew && Customer.IsExist(systemNumber, installationNumber))
      {
        MessageBox.Show("The customer exists already.", GeneralResources.MessageBox_Title_Error);
        return;
      }
      // Passing null for updateBy makes Customer record the current Windows user name.
      if (isNew)
        Customer.Insert(systemNumber, installationNumber, txtCustomerName.Text.Trim(), null);
      else
        Customer.Update(systemNumber, installationNumber, txtCustomerName.Text.Trim(), null);
      customers.LoadData();
      // Setting DialogResult closes the modal dialog after the reload; Cancel closes through its
      // own DialogResult without reaching this handler.
      this.DialogResult = DialogResult.OK;
    }
  }
}
