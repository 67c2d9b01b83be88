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

    public class CurInformationStepDetailForm : FixedWindow, System.Windows.Markup.IComponentConnector
    {
        private CurInformationStepDetailViewModel curInformationViewModel;
        protected StepEntity stepEntity;

        internal BELTARIATextBox NameInputBox;
        internal BELTARIATextBox stepDescription;
        internal ComboBox cmbSystemNumber;
        internal ComboBox cmbInstallationNumber;
        internal BELTARIATextBox txtMessageNumber;
        internal BELTARIATextBox txtYear;
        internal BELTARIATextBox txtInstallNum;
        internal BELTARIATextBox txtWebdavUri;
        internal BELTARIATextBox txtWebdavDirectory;
        internal CheckBox chkCertAuth;
        internal Label lblUsername;
        internal BELTARIATextBox txtWebDavUser;
        internal BELTARIATextBox txtWebDavCertificateName;
        internal System.Windows.Controls.Button btnBrowseCertificates;
        internal Label lblPassword;
        internal PasswordBox txtWebDavPassword;
        internal BELTARIATextBox txtWebDavCertificateIssuedTo;
        internal DataGrid dgSelectedConsultant;
        private bool _contentLoaded;

        /// <summary>
        /// Constructor
        /// </summary>
        public CurInformationStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            InitializeComponent();
            this.curInformationViewModel = new CurInformationStepDetailViewModel(stepEntity, stepList);
            this.HideWebDavParams();
            this.curInformationViewModel.EntityToControl();
            this.DataContext = this.curInformationViewModel;
        }

        /// <summary>
        /// Used to hide WebDav Params if executing from the Immediate Client.
        /// </summary>
        private void HideWebDavParams()
        {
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
            if (this.stepEntity != null)
            {
                Window ratingsForm
                    = new StepRatingsForm(this.stepEntity);
                ratingsForm.Owner = this;
                ratingsForm.ShowDialog();
            }
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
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
            if (this.curInformationViewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Handle the click event of the cancel button.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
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

            if (result == true)
            {
                this.curInformationViewModel.CertificateSerialNumber = certificateConsumer.ViewModel.SelectedCertificate.SerialNumber;
                this.txtWebDavCertificateName.Text = CertificateUtility.GetCertificateBySerialNumber(this.curInformationViewModel.CertificateSerialNumber).FriendlyName;

                if (string.IsNullOrEmpty(this.txtWebDavCertificateName.Text))
                {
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
            if (emailDlg.ShowDialog() == true && emailDlg.Consultant != null)
            {
                this.curInformationViewModel.ConsultantList.Add(new ConsultantEntry
                {
                    Name = emailDlg.Consultant.ConsultantID,
                    Email = emailDlg.Consultant.ConsultantEmail
                });
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocater = new Uri("/VelneRo;component/wpf/dialog/steps/curinformationstepdetailform.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.NameInputBox = ((BELTARIATextBox)(target));
                    return;
                case 2:
                    this.stepDescription = ((BELTARIATextBox)(target));
                    return;
                case 3:
                    this.cmbSystemNumber = ((ComboBox)(target));

                    this.cmbSystemNumber.LostFocus += new RoutedEventHandler(this.cmbSystemNumber_LostFocus);

                    this.cmbSystemNumber.SelectionChanged += new SelectionChangedEventHandler(this.cmbSystemNumber_SelectionChanged);

                    return;
                case 4:
                    this.cmbInstallationNumber = ((ComboBox)(target));
                    return;
                case 5:
                    this.txtMessageNumber = ((BELTARIATextBox)(target));

                    this.txtMessageNumber.TextChanged += new TextChangedEventHandler(this.txtInstallNum_TextChanged);

                    return;
                case 6:
                    this.txtYear = ((BELTARIATextBox)(target));

                    this.txtYear.TextChanged += new TextChangedEventHandler(this.txtInstallNum_TextChanged);

                    return;
                case 7:
                    this.txtInstallNum = ((BELTARIATextBox)(target));

                    this.txtInstallNum.TextChanged += new TextChangedEventHandler(this.txtInstallNum_TextChanged);

                    return;
                case 8:
                    this.txtWebdavUri = ((BELTARIATextBox)(target));
                    return;
                case 9:
                    this.txtWebdavDirectory = ((BELTARIATextBox)(target));
                    return;
                case 10:
                    this.chkCertAuth = ((CheckBox)(target));

                    this.chkCertAuth.Checked += new RoutedEventHandler(this.chkCertAuth_Checked);

                    this.chkCertAuth.Unchecked += new RoutedEventHandler(this.chkCertAuth_Unchecked);

                    return;
                case 11:
                    this.lblUsername = ((Label)(target));
                    return;
                case 12:
                    this.txtWebDavUser = ((BELTARIATextBox)(target));
                    return;
                case 13:
                    this.txtWebDavCertificateName = ((BELTARIATextBox)(target));
                    return;
                case 14:
                    this.btnBrowseCertificates = ((System.Windows.Controls.Button)(target));

                    this.btnBrowseCertificates.Click += new RoutedEventHandler(this.BrowseWebDavUser_Click);

                    return;
                case 15:
                    this.lblPassword = ((Label)(target));
                    return;
                case 16:
                    this.txtWebDavPassword = ((PasswordBox)(target));
                    return;
                case 17:
                    this.txtWebDavCertificateIssuedTo = ((BELTARIATextBox)(target));
                    return;
                case 18:
                    this.dgSelectedConsultant = ((DataGrid)(target));
                    return;
                case 19:
                    ((System.Windows.Controls.Button)(target)).Click += new RoutedEventHandler(this.btnAddSapConsultant_Click);
                    return;
                case 20:
                    ((System.Windows.Controls.Button)(target)).Click += new RoutedEventHandler(this.btnRemoveSapConsultant_Click);
                    return;
                case 21:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnRatings_Click);
                    return;
                case 22:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnParameters_Click);
                    return;
                case 23:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnOk_Click);
                    return;
                case 24:
                    ((JalteVel.Button)(target)).Click += new RoutedEventHandler(this.btnCancel_Click);
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
