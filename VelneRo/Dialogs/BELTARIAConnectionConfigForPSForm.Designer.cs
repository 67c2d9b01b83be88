namespace BELTARIA.Studio.Dialogs
{
    partial class BELTARIAConnectionConfigForPSForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELTARIAConnectionConfigForPSForm));
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtBeltariaPassword = new System.Windows.Forms.TextBox();
            this.txtBeltariaUserName = new System.Windows.Forms.TextBox();
            this.txtBeltariaPort = new System.Windows.Forms.TextBox();
            this.txtBeltariaServer = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblDbType = new System.Windows.Forms.Label();
            this.btn_Import23 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.txtBeltariaPassword);
            this.panel6.Controls.Add(this.txtBeltariaUserName);
            this.panel6.Controls.Add(this.txtBeltariaPort);
            this.panel6.Controls.Add(this.txtBeltariaServer);
            this.panel6.Controls.Add(this.lblPassword);
            this.panel6.Controls.Add(this.lblUserName);
            this.panel6.Controls.Add(this.lblServerName);
            this.panel6.Controls.Add(this.lblDbType);
            this.panel6.Location = new System.Drawing.Point(12, 12);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(448, 121);
            this.panel6.TabIndex = 1;
            // 
            // txtBeltariaPassword
            // 
            this.txtBeltariaPassword.Location = new System.Drawing.Point(150, 88);
            this.txtBeltariaPassword.MaxLength = 200;
            this.txtBeltariaPassword.Name = "txtBeltariaPassword";
            this.txtBeltariaPassword.PasswordChar = '*';
            this.txtBeltariaPassword.Size = new System.Drawing.Size(116, 20);
            this.txtBeltariaPassword.TabIndex = 6;
            // 
            // txtBeltariaUserName
            // 
            this.txtBeltariaUserName.Location = new System.Drawing.Point(150, 60);
            this.txtBeltariaUserName.MaxLength = 200;
            this.txtBeltariaUserName.Name = "txtBeltariaUserName";
            this.txtBeltariaUserName.Size = new System.Drawing.Size(116, 20);
            this.txtBeltariaUserName.TabIndex = 5;
            this.txtBeltariaUserName.Text = "admin";
            // 
            // txtBeltariaPort
            // 
            this.txtBeltariaPort.Location = new System.Drawing.Point(198, 29);
            this.txtBeltariaPort.MaxLength = 200;
            this.txtBeltariaPort.Name = "txtBeltariaPort";
            this.txtBeltariaPort.Size = new System.Drawing.Size(128, 20);
            this.txtBeltariaPort.TabIndex = 3;
            this.txtBeltariaPort.Text = "48800";
            // 
            // txtBeltariaServer
            // 
            this.txtBeltariaServer.Location = new System.Drawing.Point(198, 4);
            this.txtBeltariaServer.MaxLength = 200;
            this.txtBeltariaServer.Name = "txtBeltariaServer";
            this.txtBeltariaServer.Size = new System.Drawing.Size(128, 20);
            this.txtBeltariaServer.TabIndex = 1;
            this.txtBeltariaServer.Text = "localhost";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPassword.Location = new System.Drawing.Point(12, 91);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(112, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "BELTARIA Agent Password:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUserName.Location = new System.Drawing.Point(12, 63);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(132, 13);
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "Agent User(default:admin):";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblServerName.Location = new System.Drawing.Point(12, 7);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(180, 13);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "BELTARIA Agent Server(default:localhost):";
            // 
            // lblDbType
            // 
            this.lblDbType.AutoSize = true;
            this.lblDbType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDbType.Location = new System.Drawing.Point(12, 32);
            this.lblDbType.Name = "lblDbType";
            this.lblDbType.Size = new System.Drawing.Size(100, 13);
            this.lblDbType.TabIndex = 2;
            this.lblDbType.Text = "Port(default:48800):";
            // 
            // btn_Import23
            // 
            this.btn_Import23.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Import23.Location = new System.Drawing.Point(294, 139);
            this.btn_Import23.Name = "btn_Import23";
            this.btn_Import23.Size = new System.Drawing.Size(75, 23);
            this.btn_Import23.TabIndex = 3;
            this.btn_Import23.Text = "OK";
            this.btn_Import23.UseVisualStyleBackColor = true;
            this.btn_Import23.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(384, 139);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BELTARIAConnectionConfigForPSForm
            // 
            this.AcceptButton = this.btn_Import23;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(471, 169);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btn_Import23);
            this.Controls.Add(this.panel6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BELTARIAConnectionConfigForPSForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to BELTARIA Agent Service";
            this.Load += new System.EventHandler(this.BELTARIAConnectionConfigForm_Load);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtBeltariaPassword;
        private System.Windows.Forms.TextBox txtBeltariaUserName;
        private System.Windows.Forms.TextBox txtBeltariaServer;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblDbType;
        private System.Windows.Forms.Button btn_Import23;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtBeltariaPort;
    }
}
