using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELTARIA.Studio.Dialogs
{
	partial class BELTARIAConnectionConfigForm
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panel6;
		private TextBox txtBeltariaPassword;
		private TextBox txtBeltariaUserName;
		private TextBox txtBeltariaServer;
		private Label lblPassword;
		private Label lblUserName;
		private Label lblServerName;
		private Label lblDbType;
		private Button btn_Import23;
		private Button btnCancel;
		private TextBox txtBeltariaPort;
		private Button btn_Import24;
		private Button btn_Import30;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELTARIAConnectionConfigForm));
			this.panel6 = new Panel();
			this.txtBeltariaPassword = new TextBox();
			this.txtBeltariaUserName = new TextBox();
			this.txtBeltariaPort = new TextBox();
			this.txtBeltariaServer = new TextBox();
			this.lblPassword = new Label();
			this.lblUserName = new Label();
			this.lblServerName = new Label();
			this.lblDbType = new Label();
			this.btn_Import23 = new Button();
			this.btnCancel = new Button();
			this.btn_Import24 = new Button();
			this.btn_Import30 = new Button();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel6
			// 
			this.panel6.BackColor = Color.Transparent;
			this.panel6.Controls.Add(this.txtBeltariaPassword);
			this.panel6.Controls.Add(this.txtBeltariaUserName);
			this.panel6.Controls.Add(this.txtBeltariaPort);
			this.panel6.Controls.Add(this.txtBeltariaServer);
			this.panel6.Controls.Add(this.lblPassword);
			this.panel6.Controls.Add(this.lblUserName);
			this.panel6.Controls.Add(this.lblServerName);
			this.panel6.Controls.Add(this.lblDbType);
			this.panel6.Location = new Point(12, 12);
			this.panel6.Name = "panel6";
			this.panel6.Size = new Size(448, 121);
			this.panel6.TabIndex = 1;
			// 
			// txtBeltariaPassword
			// 
			this.txtBeltariaPassword.Location = new Point(150, 88);
			this.txtBeltariaPassword.MaxLength = 200;
			this.txtBeltariaPassword.Name = "txtBeltariaPassword";
			this.txtBeltariaPassword.PasswordChar = '*';
			this.txtBeltariaPassword.Size = new Size(116, 20);
			this.txtBeltariaPassword.TabIndex = 6;
			// 
			// txtBeltariaUserName
			// 
			this.txtBeltariaUserName.Location = new Point(150, 60);
			this.txtBeltariaUserName.MaxLength = 200;
			this.txtBeltariaUserName.Name = "txtBeltariaUserName";
			this.txtBeltariaUserName.Size = new Size(116, 20);
			this.txtBeltariaUserName.TabIndex = 5;
			this.txtBeltariaUserName.Text = "admin";
			// 
			// txtBeltariaPort
			// 
			this.txtBeltariaPort.Location = new Point(198, 29);
			this.txtBeltariaPort.MaxLength = 200;
			this.txtBeltariaPort.Name = "txtBeltariaPort";
			this.txtBeltariaPort.Size = new Size(128, 20);
			this.txtBeltariaPort.TabIndex = 3;
			this.txtBeltariaPort.Text = "48800";
			// 
			// txtBeltariaServer
			// 
			this.txtBeltariaServer.Location = new Point(198, 4);
			this.txtBeltariaServer.MaxLength = 200;
			this.txtBeltariaServer.Name = "txtBeltariaServer";
			this.txtBeltariaServer.Size = new Size(128, 20);
			this.txtBeltariaServer.TabIndex = 1;
			this.txtBeltariaServer.Text = "localhost";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.ImeMode = ImeMode.NoControl;
			this.lblPassword.Location = new Point(12, 91);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new Size(112, 13);
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "BELTARIA Agent Password:";
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.ImeMode = ImeMode.NoControl;
			this.lblUserName.Location = new Point(12, 63);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new Size(132, 13);
			this.lblUserName.TabIndex = 4;
			this.lblUserName.Text = "Agent User(default:admin):";
			// 
			// lblServerName
			// 
			this.lblServerName.AutoSize = true;
			this.lblServerName.ImeMode = ImeMode.NoControl;
			this.lblServerName.Location = new Point(12, 7);
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.Size = new Size(180, 13);
			this.lblServerName.TabIndex = 0;
			this.lblServerName.Text = "BELTARIA Agent Server(default:localhost):";
			// 
			// lblDbType
			// 
			this.lblDbType.AutoSize = true;
			this.lblDbType.ImeMode = ImeMode.NoControl;
			this.lblDbType.Location = new Point(12, 32);
			this.lblDbType.Name = "lblDbType";
			this.lblDbType.Size = new Size(100, 13);
			this.lblDbType.TabIndex = 2;
			this.lblDbType.Text = "Port(default:48800):";
			// 
			// btn_Import23
			// 
			this.btn_Import23.Location = new Point(258, 139);
			this.btn_Import23.Name = "btn_Import23";
			this.btn_Import23.Size = new Size(120, 23);
			this.btn_Import23.TabIndex = 3;
			this.btn_Import23.Text = "Export to BELTARIA 2.3";
			this.btn_Import23.UseVisualStyleBackColor = true;
			this.btn_Import23.Click += new EventHandler(this.btn_Import_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(384, 139);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btn_Import24
			// 
			this.btn_Import24.Location = new Point(132, 139);
			this.btn_Import24.Name = "btn_Import24";
			this.btn_Import24.Size = new Size(120, 23);
			this.btn_Import24.TabIndex = 2;
			this.btn_Import24.Text = "Export to BELTARIA 2.4";
			this.btn_Import24.UseVisualStyleBackColor = true;
			this.btn_Import24.Click += new EventHandler(this.btn_Import_Click);
			// 
			// btn_Import30
			// 
			this.btn_Import30.Location = new Point(6, 139);
			this.btn_Import30.Name = "btn_Import30";
			this.btn_Import30.Size = new Size(120, 23);
			this.btn_Import30.TabIndex = 4;
			this.btn_Import30.Text = "Export to BELTARIA 3.0";
			this.btn_Import30.UseVisualStyleBackColor = true;
			this.btn_Import30.Click += new EventHandler(this.btn_Import_Click);
			// 
			// BELTARIAConnectionConfigForm
			// 
			this.AcceptButton = this.btn_Import23;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(471, 169);
			this.Controls.Add(this.btn_Import30);
			this.Controls.Add(this.btn_Import24);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btn_Import23);
			this.Controls.Add(this.panel6);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BELTARIAConnectionConfigForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Connect to BELTARIA Agent Service";
			this.Load += new EventHandler(this.BELTARIAConnectionConfigForm_Load);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
