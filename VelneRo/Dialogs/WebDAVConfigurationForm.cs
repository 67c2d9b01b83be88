/*
 * Loads the saved WebDAV and database connection settings into the dialog, lets the user edit them
 * and test either connection, and writes them back on OK. The constructor fills the controls from
 * WebDavConnectionSettingUtility.Load and sets which proxy and login fields are enabled; the two
 * CheckedChanged handlers keep those states in step afterwards. The chosen client certificate is
 * held only as a serial number, set by loading or by Browse, and looked up again each time Save or
 * the WebDAV test builds a ConnectionSetting. Save builds a new ConnectionSetting from the
 * controls, runs both tests, shows their results in message boxes, and then saves the setting
 * whatever the tests returned.
 */
using System;
using System.Drawing;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Windows.Threading;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Studio.Dialogs
{
    /// <summary>
    /// WebDAV服务器配置窗
    /// </summary>
    public partial class WebDavConfigurationForm : Form
    {
        /// <summary>
        /// Null until a certificate is loaded or picked in Browse; Save and TestWebDavConnection
        /// both find the certificate through this value, not through the text boxes.
        /// </summary>
        private string webDavCertificateSerialNumber;

        /// <summary>
        /// The WebDAV account of the saved settings (the form shows none); Save keeps it.
        /// </summary>
        private NetworkCredential credential = new NetworkCredential();

        /// <summary>
        /// When Load returns null the designer defaults stay: empty fields, an empty credential,
        /// and proxy boxes that stay enabled until the proxy check box is toggled.
        /// </summary>
        public WebDavConfigurationForm()
        {
            InitializeComponent();
            ConnectionSetting webDavConnectSetting;

            webDavConnectSetting = WebDavConnectionSettingUtility.Load();

            if (null != webDavConnectSetting)
            {
                webDavURL.Text = webDavConnectSetting.Root;
                // A null stored credential keeps the empty one from the field initializer, so
                // later reads of UserName and Password always have an object to read.
                credential = webDavConnectSetting.Credential ?? credential;
                // Only the first stored certificate is shown and remembered; Save adds at most one
                // certificate, so any others are not written back.
                if (webDavConnectSetting.ClientCertificates.Count > 0)
                {                                                 
                    webDavCertificateSerialNumber = webDavConnectSetting.ClientCertificates[0].GetSerialNumberString();
                    webDavCertificateName.Text = CertificateUtility.GetCertificateBySerialNumber(webDavCertificateSerialNumber).FriendlyName;
                    webDavCertificateIssuedTo.Text = webDavConnectSetting.ClientCertificates[0].Subject;
                }
                webDavProxyCheck.Checked = webDavConnectSetting.Proxy != null;
                webDavProxyAddress.Text = webDavConnectSetting.Proxy != null && webDavConnectSetting.Proxy.Address != null ? webDavConnectSetting.Proxy.Address.Host : string.Empty;
                webDavProxyPort.Text = webDavConnectSetting.Proxy != null && webDavConnectSetting.Proxy.Address != null ? webDavConnectSetting.Proxy.Address.Port.ToString() : string.Empty;
                if (webDavConnectSetting.Proxy != null && webDavConnectSetting.Proxy.Credentials != null)
                {
                    // Proxy user and password are copied into the text boxes so that Save can
                    // rebuild the proxy credentials from them.
                    NetworkCredential networkCredential = (NetworkCredential)webDavConnectSetting.Proxy.Credentials;
                    webDavProxyUserName.Text = networkCredential.UserName;
                    webDavProxyPassword.Text = networkCredential.Password;
                }

                // Setting Checked above raises chkProxy_CheckedChanged only when the value
                // changes, so this repeats its rule for the case where the box stays unchecked.
                this.webDavProxyAddress.Enabled = this.webDavProxyCheck.Checked;
                this.webDavProxyPort.Enabled = this.webDavProxyCheck.Checked;
                this.webDavProxyUserName.Enabled = this.webDavProxyCheck.Checked;
                this.webDavProxyPassword.Enabled = this.webDavProxyCheck.Checked;

                DatabaseServer.Text = webDavConnectSetting.DatabaseServer;
                DatabaseUsername.Text = webDavConnectSetting.DatabaseUsername;
                DatabasePassword.Text = webDavConnectSetting.DatabasePassword;
                chkTrusted.Checked = webDavConnectSetting.TrustedConnection;

                // Same reason as for the proxy fields: chkTrusted_CheckedChanged does not run when
                // the box stays unchecked.
                DatabaseUsername.Enabled = !chkTrusted.Checked;
                DatabasePassword.Enabled = !chkTrusted.Checked;
            }
        }

        #region Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 允许信任链接联系到远程数据库
        /// </summary>       
        private void chkTrusted_CheckedChanged(object sender, EventArgs e)
        {
            // With a trusted connection TestDatabaseConnection uses integrated security, so these
            // boxes are disabled; their text is kept and Save still stores it.
            DatabaseUsername.Enabled = !chkTrusted.Checked;
            DatabasePassword.Enabled = !chkTrusted.Checked;
        }

        /// <summary>
        /// 启用Proxy设定
        /// </summary>       
        private void chkProxy_CheckedChanged(object sender, EventArgs e)
        {
            // The proxy text is kept while disabled, but Save and the WebDAV test use it only when
            // the box is checked.
            this.webDavProxyAddress.Enabled = this.webDavProxyCheck.Checked;
            this.webDavProxyPort.Enabled = this.webDavProxyCheck.Checked;
            this.webDavProxyUserName.Enabled = this.webDavProxyCheck.Checked;
            this.webDavProxyPassword.Enabled = this.webDavProxyCheck.Checked;
        }

        private void btnTestWebDavConnection_Click(object sender, EventArgs e)
        {
            // Tests with the current control values rather than the saved settings; nothing is
            // stored.
            if (TestWebDavConnection())
            {
                MessageBox.Show(string.Format("Connect to {0} succeed!", webDavURL.Text.Trim()), "Success");
            }
            else
            {
                MessageBox.Show(string.Format("Connect to {0} Failed!", webDavURL.Text.Trim()), "Failed");
            }
        }

        private void btnBrowseCertificates_Click(object sender, EventArgs e)
        {
            CertificatesForm certificateForm = new CertificatesForm("");
            // ShowDialog returns a nullable bool, so only an explicit true takes the selection;
            // false or null leave the current certificate as it was.
            bool? result = certificateForm.ShowDialog();
            if (result == true)
            {
                webDavCertificateName.Text = CertificateUtility.GetCertificateBySerialNumber(certificateForm.ViewModel.SelectedCertificate.SerialNumber).FriendlyName;
                if (String.IsNullOrEmpty(webDavCertificateName.Text))
                {
                    webDavCertificateName.Text = "<no name>";
                }
                
                // The first 11 characters of IssuerToString are cut off before the text is shown.
                webDavCertificateIssuedTo.Text = certificateForm.ViewModel.SelectedCertificate.IssuerToString.Substring(11);
                webDavCertificateSerialNumber = certificateForm.ViewModel.SelectedCertificate.SerialNumber;
            }
        }

        private void btnTestDatabaseConnection_Click(object sender, EventArgs e)
        {
            // Checks run in order, user name then password, and stop at the first empty one with
            // focus on it; with a trusted connection both are skipped.
            if (!this.chkTrusted.Checked
            && string.IsNullOrEmpty(this.DatabaseUsername.Text))
            {
                MessageBox.Show("Enter the logon user name before continuing.", GeneralResources.MessageBox_Title_Error);
                this.DatabaseUsername.Focus();
                return;
            }

            if (!this.chkTrusted.Checked
            && string.IsNullOrEmpty(this.DatabasePassword.Text))
            {
                MessageBox.Show("Enter the logon password before continuing.", GeneralResources.MessageBox_Title_Error);
                this.DatabasePassword.Focus();
                return;
            }

            if (TestDatabaseConnection())
            {
                MessageBox.Show("You have connected to the database.", GeneralResources.TaskReport_Status_Success);
            }
            else
            {
                MessageBox.Show("Connect to database failed.", GeneralResources.TaskReport_Status_Error);
            }
        }

        /// <summary>
        /// The OK button's DialogResult closes the dialog after this handler unless the handler
        /// resets it to None, which only the bad-port path does.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Built fresh from the controls; of the loaded settings only the credential and the
            // certificate serial number are carried over, through the fields.
            ConnectionSetting webDavConnectionSetting = new ConnectionSetting(webDavURL.Text, true);
            webDavConnectionSetting.Root = webDavURL.Text;
            // The certificate is added when one was loaded or chosen; the loaded account is kept.
            System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = CertificateUtility.GetCertificateBySerialNumber(webDavCertificateSerialNumber);
            if (certificate != null) webDavConnectionSetting.ClientCertificates.Add(certificate);
            webDavConnectionSetting.Credential = credential;
            if (webDavProxyCheck.Checked)
            {
                // An empty or non-numeric port shows a message and leaves the handler before
                // anything is saved; the dialog stays open for the port.
                int webDavProxyPortNumber;
                // TryParse accepts surrounding spaces, so " 8080 " gives 8080, while "" or "80a"
                // fail and stop the save.
                if (!int.TryParse(webDavProxyPort.Text, out webDavProxyPortNumber))
                {
                    MessageBox.Show("Enter a valid proxy port before continuing.", GeneralResources.MessageBox_Title_Error);
                    this.webDavProxyPort.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // Credentials are always attached, so empty user and password boxes give a
                // NetworkCredential with empty strings.
                webDavConnectionSetting.Proxy = new WebProxy(webDavProxyAddress.Text, webDavProxyPortNumber) { Credentials = new NetworkCredential(webDavProxyUserName.Text, webDavProxyPassword.Text) };
            }

            // The test builds its own setting from the controls, so its result is only shown and
            // does not change what is saved.
            if (TestWebDavConnection())
            {
                MessageBox.Show(string.Format("Connect to {0} succeed!", webDavURL.Text.Trim()), "Success");
            }
            else
            {
                MessageBox.Show(string.Format("Connect to {0} Failed!", webDavURL.Text.Trim()), "Failed");
            }
            webDavConnectionSetting.DatabaseServer = DatabaseServer.Text;
            webDavConnectionSetting.DatabaseUsername = DatabaseUsername.Text;
            webDavConnectionSetting.DatabasePassword = DatabasePassword.Text;
            webDavConnectionSetting.TrustedConnection = chkTrusted.Checked;

            // Unlike the test button, these checks show a message and move focus but do not leave
            // the handler, so the database test and the save still run.
            if (!this.chkTrusted.Checked
            && string.IsNullOrEmpty(this.DatabaseUsername.Text))
            {
                MessageBox.Show("Enter the logon user name before continuing.", GeneralResources.MessageBox_Title_Error);
                this.DatabaseUsername.Focus();

            }

            if (!this.chkTrusted.Checked
            && string.IsNullOrEmpty(this.DatabasePassword.Text))
            {
                MessageBox.Show("Enter the logon password before continuing.", GeneralResources.MessageBox_Title_Error);
                this.DatabasePassword.Focus();

            }

            if (TestDatabaseConnection())
            {
                MessageBox.Show("You have connected to the database.", GeneralResources.TaskReport_Status_Success);
            }
            else
            {
                MessageBox.Show("Connect to database failed.", GeneralResources.TaskReport_Status_Error);
            }

            // Saved whether or not either test succeeded; the dialog then closes with OK.
            WebDavConnectionSettingUtility.Save(webDavConnectionSetting);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true only when building the connection, GetAuthenticationScheme and
        /// RepireWebDavFolder all finish without throwing; any exception, including int.Parse on a
        /// bad proxy port, is logged and gives false.
        /// </summary>
        private bool TestWebDavConnection()
        {
            try
            {
                string scheme = webDavURL.Text.Trim();
                string certificateSerialNumber = this.webDavCertificateSerialNumber;

                // Signs in by the certificate when there is one, else by the loaded account (a
                // copy: a request by certificate blanks the credential it is given).
                System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = CertificateUtility.GetCertificateBySerialNumber(certificateSerialNumber);
                ConnectionSetting webDavSetting = new ConnectionSetting(scheme, certificate != null) { Credential = new NetworkCredential(credential.UserName, credential.Password) };
                if (certificate != null) webDavSetting.ClientCertificates.Add(certificate);

                if (this.webDavProxyCheck.Checked)
                {
                    webDavSetting.Proxy = new WebProxy(webDavProxyAddress.Text, int.Parse(webDavProxyPort.Text)) { Credentials = new NetworkCredential(webDavProxyUserName.Text, webDavProxyPassword.Text) };
                }

                WebDavConnection webdavConnnection = new WebDavConnection(webDavSetting);
                webdavConnnection.GetAuthenticationScheme(webDavURL.Text.Trim());
                WebDavUtility.RepireWebDavFolder(webdavConnnection);

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("WebDAV connection failed.[{0}]", ex.Message), ex);

                return false;
            }
        }

        private bool TestDatabaseConnection()
        {
            // Targets the trimmed server text and the fixed catalog BELTARIASrv, with Load Balance
            // Timeout set to 30.
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
            connectionStringBuilder.DataSource = DatabaseServer.Text.Trim();
            connectionStringBuilder.InitialCatalog = "BELTARIASrv";
            connectionStringBuilder.LoadBalanceTimeout = 30;
            if (chkTrusted.Checked)
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }
            else
            {             
                // The user name is trimmed but the password is not, so spaces in a password are
                // kept.
                connectionStringBuilder.UserID = DatabaseUsername.Text.Trim();
                connectionStringBuilder.Password = DatabasePassword.Text;
            }

            try
            {
                // Sets the factory's shared database type to MSSQL before creating the accessor;
                // the value stays set after this method returns.
                DbConnectionHelperFactory.CurrentDatabaseType = DbServerType.MSSQL;
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateDataAccesser(connectionStringBuilder, DbConnectionHelperFactory.CurrentDatabaseType))
                {
                    // The accessor is disposed on leaving the using block; a false Ping and any
                    // thrown exception both end as false.
                    return dataAccesser.Ping();
                }
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error(exp);
                return false;
            }
        }

        #endregion

        #region Resource Management

        /// <summary>
        /// Disposes the designer components, then the form's Font when btnTestConnection exists,
        /// and calls the base Dispose in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing && btnTestConnection != null)
            {
                this.Font.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
