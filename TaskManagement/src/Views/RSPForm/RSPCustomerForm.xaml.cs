/*
 * A dialog that checks and saves a customer record, adding a new one or updating an existing one
 * depending on the mode it was opened with. The constructor puts the given entity and mode onto
 * the view model returned by RSPCustomersViewModel.Instance and binds the window to it, so the
 * bound fields and btnSave_Click read the same object. Saving checks the system number,
 * installation number and name in that order and stops at the first failure with an error box. It
 * then calls Customer's static data methods and closes with DialogResult true only when they
 * return a positive count.
 */
using System;
using BELTARIA.TaskManagement.ViewModels;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;
using System.Windows;
using System.Text.RegularExpressions;
using BELTARIA.Studio.Class.Task;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// RSPCustomerForm.xaml  interaction logic
    /// </summary>
    public partial class RSPCustomerForm : FixedWindow
    {
        RSPCustomersViewModel rspCustomersViewModel;
        public RSPCustomerForm(Customer customerEntity, Boolean isAddCustomer)
        {
            InitializeComponent();
            // The entity and the add/edit flag are assigned before DataContext is set, so the
            // bindings see them when they first evaluate.
            this.rspCustomersViewModel = RSPCustomersViewModel.Instance;
            this.rspCustomersViewModel.Customer = customerEntity;
            this.rspCustomersViewModel.IsAddCustomer = isAddCustomer;
            this.DataContext = this.rspCustomersViewModel;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The pattern requires exactly 18 digits, so 17 digits or a letter among them
                // fails. If SystemNumber is null, IsMatch throws, and the catch block below
                // reports that instead of a message box.
                if (!this.CheckField(this.rspCustomersViewModel.SystemNumber, "^\\d{18}$", GeneralResources.Validate_SystemNumber))
                    return;
                // Only the length after trimming is checked, not the characters: " AB34567890 "
                // trims to 10 and passes. The same trimmed value is what the data calls below
                // receive.
                if (this.rspCustomersViewModel.InstallationNumber.Trim().Length != 10)
                {
                    BELTARIAMessageBox.ShowError(GeneralResources.Validate_InstallationNumber);
                    return;
                }
                // ".+" only needs one character, so a name of a single space passes.
                if (!this.CheckField(this.rspCustomersViewModel.CustomerName, ".+", GeneralResources.Validate_CustomerName))
                    return;
                // The duplicate check runs only when adding. An update writes straight through,
                // keyed on the same system and installation numbers.
                if (rspCustomersViewModel.IsAddCustomer)
                {
                    if (Customer.IsExist(rspCustomersViewModel.SystemNumber, rspCustomersViewModel.InstallationNumber.Trim()))
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Customer_Exist);
                        return;
                    }
                    // A return value above zero counts as success. Zero or less keeps the dialog
                    // open with an error so the user can retry.
                    if (Customer.Insert(rspCustomersViewModel.SystemNumber, rspCustomersViewModel.InstallationNumber.Trim(), rspCustomersViewModel.CustomerName, null) > 0)
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Customer_Add_Success);
                        this.DialogResult = true;
                    }
                    else
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Customer_Add_Fail);
                    }
                }
                else
                {
                    if (Customer.Update(rspCustomersViewModel.SystemNumber, rspCustomersViewModel.InstallationNumber.Trim(), rspCustomersViewModel.CustomerName, null) > 0)
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Customer_Update_Success);
                        this.DialogResult = true;
                    }
                    else
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Customer_Update_Fail);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from validation or from the data calls are reported here, and the
                // dialog stays open.
                App.ShowErrorMsg(ex);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        /// <summary>
        /// Builds a new Regex on each call and shows dailogText when the value does not match. It
        /// returns false so the caller can stop; IgnorePatternWhitespace makes unescaped spaces in
        /// the pattern be ignored.
        /// </summary>
        protected bool CheckField(string fieldText, string pattern, string dailogText)
        {
            if (!(new Regex(pattern, RegexOptions.IgnorePatternWhitespace).IsMatch(fieldText)))
            {
                BELTARIAMessageBox.ShowError(dailogText);
                return false;
            }
            return true;
        }
    }
}
