/*
 * Lets the user edit one information step, pairing a dialog with a
 * CurInformationStepDetailViewModel built from the step and its sibling steps. The constructor
 * fills the view model from the entity and copies the WebDAV password into the password box by
 * hand. OK copies that password back and asks the view model to write its values into the entity,
 * closing only when that succeeds. The certificate checkbox handlers switch the WebDAV area
 * between user/password entry and certificate entry. The remaining handlers open the ratings,
 * parameters, certificate and e-mail dialogs and keep the consultant list and installation number
 * current.
 */
namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    using Class;
    using JalteVel;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using Studio.WPF.ViewModel.Steps;
    using Agent.Common.Entities;
    using Agent.Common.Utilities;
    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.Views.BELTARIAForm;
    using Studio.WPF.Dialog.Ratings;
    using System.Security.Cryptography.X509Certificates;

    public partial class CurInformationStepDetailForm : FixedWindow
    {
        /// <summary>
        /// Holds the editing state and is the DataContext, so bindings and the handlers below share
        /// this one instance.
        /// </summary>
        private CurInformationStepDetailViewModel curInformationViewModel;
        /// <summary>
        /// The step being edited; the ratings and parameters dialogs are opened on this same
        /// entity.
        /// </summary>
        protected StepEntity stepEntity;


        /// <summary>
        /// Constructor
        /// </summary>
        public CurInformationStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            // Runs before anything touches the named controls, because InitializeComponent is what
            // creates them.
            InitializeComponent();
            this.curInformationViewModel = new CurInformationStepDetailViewModel(stepEntity, stepList);
            this.HideWebDavParams();
            // Runs before the password is read from the view model, so the box shows whatever
            // value this step leaves there.
            this.curInformationViewModel.EntityToControl();
            // PasswordBox.Password is not a dependency property and cannot be data-bound, so the
            // value is copied in here and copied back in btnOk_Click; null becomes an empty box.
            this.txtWebDavPassword.Password = this.curInformationViewModel.WebDavPassword ?? string.Empty;
            this.DataContext = this.curInformationViewModel;
        }

        /// <summary>
        /// Used to hide WebDav Params if executing from the Immediate Client.
        /// </summary>
        private void HideWebDavParams()
        {
            // Only IsEnabled is changed: for an immediate task every WebDAV input stays on screen
            // but is disabled, otherwise all are enabled. Showing or hiding them is left to the
            // certificate checkbox handlers.
            bool visible = !TaskHelper.Instance.Task.IsImmediateTask;

            this.txtWebdavUri.IsEnabled = visible;
            this.txtWebdavDirectory.IsEnabled = visible;
            this.btnBrowseCertificates.IsEnabled = visible;
            this.txtWebDavCertificateName.IsEnabled = visible;
            this.txtWebDavCertificateIssuedTo.IsEnabled = visible;
            this.txtWebDavUser.IsEnabled = visible;
            this.txtWebDavPassword.IsEnabled = visible;
        }

        /// <summary>
        /// Handle the click event of the ratings button.
        /// </summary>
        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            // With no step there is nothing to rate, so the click does nothing.
            if (this.stepEntity != null)
            {
                Window ratingsForm
                    = new StepRatingsForm(this.stepEntity);
                // Owning the child window keeps it above this dialog while the modal dialog is
                // open.
                ratingsForm.Owner = this;
                ratingsForm.ShowDialog();
            }
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            // Same guard and modal pattern as the ratings button.
            if (this.stepEntity != null)
            {
                Window parametersForm
                    = new StepParametersForm(this.stepEntity);
                parametersForm.Owner = this;
                parametersForm.ShowDialog();
            }
        }

        /// <summary>
        /// Handle the click event of the ok button.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Must come before ControlToEntity, since the password box is not bound and the view
            // model would otherwise save a stale password.
            this.curInformationViewModel.WebDavPassword = this.txtWebDavPassword.Password;
            // When ControlToEntity returns false the dialog stays open and the user can correct
            // the input.
            if (this.curInformationViewModel.ControlToEntity())
            {
                // Setting DialogResult on a window shown with ShowDialog closes it and returns
                // true to the caller.
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Handle the click event of the cancel button.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so the caller
            // discards the edit.
            this.Close();
        }

        /// <summary>
        /// Handle the click event of Browse Certificates button.
        /// Select the certificate from the certificate store.
        /// </summary>
        private void BrowseWebDavUser_Click(object sender, RoutedEventArgs e)
        {
            CertificatesForm certificateConsumer = new CertificatesForm("");
            bool? result = certificateConsumer.ShowDialog();

            // A cancelled or closed certificate dialog returns false or null, and then nothing
            // changes.
            if (result == true)
            {
                // Only the serial number goes into the view model; the two text boxes below are
                // just display.
                this.curInformationViewModel.CertificateSerialNumber = certificateConsumer.ViewModel.SelectedCertificate.SerialNumber;
                // The certificate is looked up again by serial number to read its friendly name
                // from the store.
                this.txtWebDavCertificateName.Text = CertificateUtility.GetCertificateBySerialNumber(this.curInformationViewModel.CertificateSerialNumber).FriendlyName;

                if (string.IsNullOrEmpty(this.txtWebDavCertificateName.Text))
                {
                    // A certificate with no friendly name is shown as "<no name>" so the field is
                    // never blank.
                    this.txtWebDavCertificateName.Text = "<no name>";
                }

                this.txtWebDavCertificateIssuedTo.Text = certificateConsumer.ViewModel.SelectedCertificate.IssuerToString.Substring(11);
            }
        }

        /// <summary>
        /// Handle the unchecked event of Certificate Authentication checkbox.
        /// </summary>
        private void chkCertAuth_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking goes back to user/password entry and reuses the same two labels for those
            // fields. Hidden, unlike Collapsed, keeps the layout space.
            this.btnBrowseCertificates.Visibility = Visibility.Hidden;
            this.lblUsername.Content = GeneralResources.Studio_CurInfo_WebDAVName;
            this.lblPassword.Content = GeneralResources.Studio_CurInfo_WebDAVPwd;
            this.txtWebDavCertificateName.Visibility = Visibility.Hidden;
            this.txtWebDavCertificateIssuedTo.Visibility = Visibility.Hidden;
            this.txtWebDavUser.Visibility = Visibility.Visible;
            this.txtWebDavPassword.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Handle the checked event of Certificate Authentication checkbox.
        /// </summary>
        private void chkCertAuth_Checked(object sender, RoutedEventArgs e)
        {
            // Checking swaps the user and password boxes for the certificate name and issuer
            // fields, which are read-only display filled by the browse button.
            this.btnBrowseCertificates.Visibility = Visibility.Visible;
            this.lblUsername.Content = GeneralResources.Studio_Certification_Name;
            this.lblPassword.Content = GeneralResources.Studio_Certification_IssueTo;
            this.txtWebDavCertificateName.Visibility = Visibility.Visible;
            this.txtWebDavCertificateIssuedTo.Visibility = Visibility.Visible;
            this.txtWebDavUser.Visibility = Visibility.Hidden;
            this.txtWebDavPassword.Visibility = Visibility.Hidden;
        }

        private void btnRemoveSapConsultant_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected the click does nothing.
            if (this.dgSelectedConsultant.SelectedItem != null)
            {
                ConsultantEntry consultant = (ConsultantEntry)this.dgSelectedConsultant.SelectedItem;
                this.curInformationViewModel.ConsultantList.Remove(consultant);
            }
        }

        /// <summary>
        /// Get installation number on lost focus.
        /// </summary>
        private void cmbSystemNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            // Called from both LostFocus and SelectionChanged, so the installation number is
            // refreshed whether a system is picked from the list or focus leaves the box.
            this.curInformationViewModel.BindInstallationNumber();
        }

        /// <summary>
        /// Get installation number.
        /// </summary>
        private void cmbSystemNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.curInformationViewModel.BindInstallationNumber();
        }

        /// <summary>
        /// Installation number text changed event.
        /// </summary>
        /// <param name="sender">object which triggered this event.</param>
        /// <param name="e">event arguments.</param>
        private void txtInstallNum_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void btnAddSapConsultant_Click(object sender, RoutedEventArgs e)
        {
            EmailDialog emailDlg = new EmailDialog();
            // A consultant is added only when the dialog returns true and actually carries a
            // consultant.
            if (emailDlg.ShowDialog() == true && emailDlg.Consultant != null)
            {
                // The consultant's ID goes into Name and its e-mail into Email.
                this.curInformationViewModel.ConsultantList.Add(new ConsultantEntry
                {
                    Name = emailDlg.Consultant.ConsultantID,
                    Email = emailDlg.Consultant.ConsultantEmail
                });
            }
        }
    }
}
