namespace BELTARIA.Studio.Dialogs
{
    partial class WebDavConfigurationForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.btnBrowseCertificates = new System.Windows.Forms.Button();
            this.label_certificateIssuedTo = new System.Windows.Forms.Label();
            this.label_certificateName = new System.Windows.Forms.Label();
            this.label_host = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.webDavURL = new System.Windows.Forms.TextBox();
            this.webDavCertificateName = new System.Windows.Forms.TextBox();
            this.webDavCertificateIssuedTo = new System.Windows.Forms.TextBox();
            this.TabConfiguration = new System.Windows.Forms.TabControl();
            this.TabWebDav = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.webDavProxyPassword = new System.Windows.Forms.TextBox();
            this.webDavProxyUserName = new System.Windows.Forms.TextBox();
            this.webDavProxyCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.webDavProxyPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.webDavProxyAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnDatabaseConnect = new System.Windows.Forms.Button();
            this.DatabasePassword = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.DatabaseUsername = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkTrusted = new System.Windows.Forms.CheckBox();
            this.DatabaseServer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TabConfiguration.SuspendLayout();
            this.TabWebDav.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.BackColor = System.Drawing.SystemColors.Control;
            this.btnTestConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTestConnection.Location = new System.Drawing.Point(374, 115);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(115, 22);
            this.btnTestConnection.TabIndex = 9;
            this.btnTestConnection.Text = "Test Connection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestWebDavConnection_Click);
            // 
            // btnBrowseCertificates
            // 
            this.btnBrowseCertificates.BackColor = System.Drawing.SystemColors.Control;
            this.btnBrowseCertificates.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBrowseCertificates.Location = new System.Drawing.Point(234, 115);
            this.btnBrowseCertificates.Name = "btnBrowseCertificates";
            this.btnBrowseCertificates.Size = new System.Drawing.Size(115, 22);
            this.btnBrowseCertificates.TabIndex = 9;
            this.btnBrowseCertificates.Text = "Browse";
            this.btnBrowseCertificates.UseVisualStyleBackColor = true;
            this.btnBrowseCertificates.Click += new System.EventHandler(this.btnBrowseCertificates_Click);
            // 
            // label_certificateIssuedTo
            // 
            this.label_certificateIssuedTo.AutoSize = true;
            this.label_certificateIssuedTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_certificateIssuedTo.Location = new System.Drawing.Point(5, 82);
            this.label_certificateIssuedTo.Name = "label_certificateIssuedTo";
            this.label_certificateIssuedTo.Size = new System.Drawing.Size(282, 35);
            this.label_certificateIssuedTo.TabIndex = 6;
            this.label_certificateIssuedTo.Text = "Certificate Issued To";
            // 
            // label_certificateName
            // 
            this.label_certificateName.AutoSize = true;
            this.label_certificateName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_certificateName.Location = new System.Drawing.Point(6, 52);
            this.label_certificateName.Name = "label_certificateName";
            this.label_certificateName.Size = new System.Drawing.Size(235, 35);
            this.label_certificateName.TabIndex = 3;
            this.label_certificateName.Text = "Certificate Name";
            // 
            // label_host
            // 
            this.label_host.AutoSize = true;
            this.label_host.Location = new System.Drawing.Point(7, 25);
            this.label_host.Name = "label_host";
            this.label_host.Size = new System.Drawing.Size(204, 35);
            this.label_host.TabIndex = 0;
            this.label_host.Text = "WebDAV URL";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(478, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(384, 339);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 27);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // webDavURL
            // 
            this.webDavURL.Location = new System.Drawing.Point(128, 25);
            this.webDavURL.Name = "webDavURL";
            this.webDavURL.Size = new System.Drawing.Size(361, 42);
            this.webDavURL.TabIndex = 1;
            // 
            // webDavCertificateName
            // 
            this.webDavCertificateName.Location = new System.Drawing.Point(128, 52);
            this.webDavCertificateName.MaxLength = 200;
            this.webDavCertificateName.Name = "webDavCertificateName";
            this.webDavCertificateName.Size = new System.Drawing.Size(361, 42);
            this.webDavCertificateName.TabIndex = 4;
            // 
            // webDavCertificateIssuedTo
            // 
            this.webDavCertificateIssuedTo.Location = new System.Drawing.Point(128, 79);
            this.webDavCertificateIssuedTo.MaxLength = 200;
            this.webDavCertificateIssuedTo.Name = "webDavCertificateIssuedTo";
            this.webDavCertificateIssuedTo.Size = new System.Drawing.Size(361, 42);
            this.webDavCertificateIssuedTo.TabIndex = 7;
            // 
            // TabConfiguration
            // 
            this.TabConfiguration.Controls.Add(this.TabWebDav);
            this.TabConfiguration.Controls.Add(this.tabPage1);
            this.TabConfiguration.Location = new System.Drawing.Point(14, 14);
            this.TabConfiguration.Name = "TabConfiguration";
            this.TabConfiguration.SelectedIndex = 0;
            this.TabConfiguration.Size = new System.Drawing.Size(577, 303);
            this.TabConfiguration.TabIndex = 0;
            // 
            // TabWebDav
            // 
            this.TabWebDav.BackColor = System.Drawing.SystemColors.Control;
            this.TabWebDav.Controls.Add(this.label12);
            this.TabWebDav.Controls.Add(this.label11);
            this.TabWebDav.Controls.Add(this.label10);
            this.TabWebDav.Controls.Add(this.webDavProxyPassword);
            this.TabWebDav.Controls.Add(this.webDavProxyUserName);
            this.TabWebDav.Controls.Add(this.webDavProxyCheck);
            this.TabWebDav.Controls.Add(this.label1);
            this.TabWebDav.Controls.Add(this.label2);
            this.TabWebDav.Controls.Add(this.webDavProxyPort);
            this.TabWebDav.Controls.Add(this.label5);
            this.TabWebDav.Controls.Add(this.webDavProxyAddress);
            this.TabWebDav.Controls.Add(this.label6);
            this.TabWebDav.Controls.Add(this.label_certificateIssuedTo);
            this.TabWebDav.Controls.Add(this.webDavCertificateIssuedTo);
            this.TabWebDav.Controls.Add(this.webDavCertificateName);
            this.TabWebDav.Controls.Add(this.label_certificateName);
            this.TabWebDav.Controls.Add(this.webDavURL);
            this.TabWebDav.Controls.Add(this.btnTestConnection);
            this.TabWebDav.Controls.Add(this.btnBrowseCertificates);
            this.TabWebDav.Controls.Add(this.label_host);
            this.TabWebDav.Location = new System.Drawing.Point(10, 52);
            this.TabWebDav.Name = "TabWebDav";
            this.TabWebDav.Padding = new System.Windows.Forms.Padding(3);
            this.TabWebDav.Size = new System.Drawing.Size(557, 241);
            this.TabWebDav.TabIndex = 0;
            this.TabWebDav.Text = "WebDav Connectivity";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(508, 82);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 35);
            this.label12.TabIndex = 8;
            this.label12.Text = "*";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(508, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(27, 35);
            this.label11.TabIndex = 5;
            this.label11.Text = "*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(508, 28);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 35);
            this.label10.TabIndex = 2;
            this.label10.Text = "*";
            // 
            // webDavProxyPassword
            // 
            this.webDavProxyPassword.Location = new System.Drawing.Point(128, 224);
            this.webDavProxyPassword.Name = "webDavProxyPassword";
            this.webDavProxyPassword.PasswordChar = '*';
            this.webDavProxyPassword.Size = new System.Drawing.Size(232, 42);
            this.webDavProxyPassword.TabIndex = 18;
            // 
            // webDavProxyUserName
            // 
            this.webDavProxyUserName.Location = new System.Drawing.Point(128, 194);
            this.webDavProxyUserName.Name = "webDavProxyUserName";
            this.webDavProxyUserName.Size = new System.Drawing.Size(232, 42);
            this.webDavProxyUserName.TabIndex = 16;
            // 
            // webDavProxyCheck
            // 
            this.webDavProxyCheck.AutoSize = true;
            this.webDavProxyCheck.Location = new System.Drawing.Point(22, 137);
            this.webDavProxyCheck.Name = "webDavProxyCheck";
            this.webDavProxyCheck.Size = new System.Drawing.Size(189, 39);
            this.webDavProxyCheck.TabIndex = 10;
            this.webDavProxyCheck.Text = "Use Proxy";
            this.webDavProxyCheck.UseVisualStyleBackColor = true;
            this.webDavProxyCheck.CheckedChanged += new System.EventHandler(this.chkProxy_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 227);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 35);
            this.label1.TabIndex = 17;
            this.label1.Text = "Password";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 197);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 35);
            this.label2.TabIndex = 15;
            this.label2.Text = "User Name";
            // 
            // webDavProxyPort
            // 
            this.webDavProxyPort.Location = new System.Drawing.Point(440, 166);
            this.webDavProxyPort.Name = "webDavProxyPort";
            this.webDavProxyPort.Size = new System.Drawing.Size(49, 42);
            this.webDavProxyPort.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(394, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 35);
            this.label5.TabIndex = 13;
            this.label5.Text = "Port";
            // 
            // webDavProxyAddress
            // 
            this.webDavProxyAddress.Location = new System.Drawing.Point(128, 166);
            this.webDavProxyAddress.Name = "webDavProxyAddress";
            this.webDavProxyAddress.Size = new System.Drawing.Size(232, 42);
            this.webDavProxyAddress.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(50, 169);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 35);
            this.label6.TabIndex = 11;
            this.label6.Text = "Address";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.btnDatabaseConnect);
            this.tabPage1.Controls.Add(this.DatabasePassword);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.DatabaseUsername);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.chkTrusted);
            this.tabPage1.Controls.Add(this.DatabaseServer);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Location = new System.Drawing.Point(10, 52);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(557, 241);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Database Configuration";
            // 
            // btnDatabaseConnect
            // 
            this.btnDatabaseConnect.Location = new System.Drawing.Point(247, 117);
            this.btnDatabaseConnect.Name = "btnDatabaseConnect";
            this.btnDatabaseConnect.Size = new System.Drawing.Size(115, 22);
            this.btnDatabaseConnect.TabIndex = 20;
            this.btnDatabaseConnect.Text = "Test Connection";
            this.btnDatabaseConnect.UseVisualStyleBackColor = true;
            this.btnDatabaseConnect.Click += new System.EventHandler(this.btnTestDatabaseConnection_Click);
            // 
            // DatabasePassword
            // 
            this.DatabasePassword.Location = new System.Drawing.Point(109, 81);
            this.DatabasePassword.Name = "DatabasePassword";
            this.DatabasePassword.PasswordChar = '*';
            this.DatabasePassword.Size = new System.Drawing.Size(253, 42);
            this.DatabasePassword.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(145, 35);
            this.label9.TabIndex = 6;
            this.label9.Text = "Password";
            // 
            // DatabaseUsername
            // 
            this.DatabaseUsername.Location = new System.Drawing.Point(109, 54);
            this.DatabaseUsername.Name = "DatabaseUsername";
            this.DatabaseUsername.Size = new System.Drawing.Size(253, 42);
            this.DatabaseUsername.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(165, 35);
            this.label8.TabIndex = 4;
            this.label8.Text = "User Name";
            // 
            // chkTrusted
            // 
            this.chkTrusted.AutoSize = true;
            this.chkTrusted.Location = new System.Drawing.Point(368, 29);
            this.chkTrusted.Name = "chkTrusted";
            this.chkTrusted.Size = new System.Drawing.Size(381, 39);
            this.chkTrusted.TabIndex = 3;
            this.chkTrusted.Text = "Use Trusted Connection ";
            this.chkTrusted.UseVisualStyleBackColor = true;
            this.chkTrusted.CheckedChanged += new System.EventHandler(this.chkTrusted_CheckedChanged);
            // 
            // DatabaseServer
            // 
            this.DatabaseServer.Location = new System.Drawing.Point(109, 27);
            this.DatabaseServer.Name = "DatabaseServer";
            this.DatabaseServer.Size = new System.Drawing.Size(253, 42);
            this.DatabaseServer.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(47, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 35);
            this.label7.TabIndex = 1;
            this.label7.Text = "Server";
            // 
            // WebDavConfigurationForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(17F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(605, 388);
            this.Controls.Add(this.TabConfiguration);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "WebDavConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.TabConfiguration.ResumeLayout(false);
            this.TabWebDav.ResumeLayout(false);
            this.TabWebDav.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Button btnBrowseCertificates;
        private System.Windows.Forms.Label label_certificateIssuedTo;
        private System.Windows.Forms.Label label_certificateName;
        private System.Windows.Forms.Label label_host;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox webDavURL;
        private System.Windows.Forms.TextBox webDavCertificateName;
        private System.Windows.Forms.TextBox webDavCertificateIssuedTo;
        private System.Windows.Forms.TabControl TabConfiguration;
        private System.Windows.Forms.TabPage TabWebDav;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnDatabaseConnect;
        private System.Windows.Forms.TextBox DatabasePassword;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox DatabaseUsername;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkTrusted;
        private System.Windows.Forms.TextBox DatabaseServer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox webDavProxyPassword;
        private System.Windows.Forms.TextBox webDavProxyUserName;
        private System.Windows.Forms.CheckBox webDavProxyCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox webDavProxyPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox webDavProxyAddress;
        private System.Windows.Forms.Label label6;
    }
}
