/*
 * Windows Forms dialog that asks for a Windows account as one user text plus a password. OnLoad
 * fills both boxes from the stored WindowAuthenticationConnectionConfig. OK splits the text into
 * user and domain, saves a new config, copies the parts into the public fields and closes with
 * DialogResult.OK. Cancel closes through the button's own DialogResult. CheckAuthenticate is
 * static and uses none of the form's state: it pings a TaskMgrService and turns authentication
 * failures into false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELTARIA.Agent.Remoting;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Class.Help;
using BELTARIA.Agent.Common.Entities;
using System.Security.Authentication;
using System.Runtime.Serialization;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Studio.Dialogs
{
	public class WindowAuthenticationForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblUserName;
		private TextBox txtUserName;
		private Label lblPassword;
		private TextBox txtPassword;
		private Button btnOK;
		private Button btnCancel;
		private FlowLayoutPanel flowLayoutPanel1;

		/// <summary>
		/// Public results; they stay empty unless OK succeeds, so callers should read them only
		/// after DialogResult.OK.
		/// </summary>
		public string Domain = string.Empty;
		public string UserName = string.Empty;
		public string Password = string.Empty;

		public WindowAuthenticationForm()
		{
			InitializeComponent();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WindowAuthenticationConnectionConfig windowAuthentication = DatabaseAndConfigurationHelper.Current.GetWindowAuthenticationConnectionConfig();
            // Prefills in the backslash form, which btnOK_Click parses back into the same domain
            // and user.
            txtUserName.Text = windowAuthentication.Domain + "\\" + windowAuthentication.UserName;
            txtPassword.Text = windowAuthentication.Password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Index 0 holds the user and index 1 the domain, whichever separator was typed.
            string[] defaultConfig = new string[2];
            var userName = txtUserName.Text.Trim();
            // The @ form is tested first, so text with both separators splits at the first @:
            // "ann@corp" gives user "ann" and domain "corp". A trailing separator such as "ann@"
            // leaves an empty domain and raises no error.
            if (userName.IndexOf('@') >= 0)
            {
                defaultConfig[0] = userName.Substring(0, userName.IndexOf('@'));
                defaultConfig[1] = userName.Substring(userName.IndexOf('@') + 1);
            }
            else if (userName.IndexOf('\\') >= 0)
            {
                // The backslash form splits the other way round: in "CORP\ann" the backslash sits
                // at index 4, giving domain "CORP" and user "ann".
                defaultConfig[0] = userName.Substring(userName.IndexOf('\\') + 1);
                defaultConfig[1] = userName.Substring(0, userName.IndexOf('\\'));
            }
            else
            {
                // Text with neither separator keeps the dialog open and saves nothing.
                MessageHelper.ShowError("Wrong format of UserName."); return;
            }
            var winAuth = new WindowAuthenticationConnectionConfig();
            winAuth.Domain = defaultConfig[1];
            winAuth.UserName = defaultConfig[0];
            winAuth.Password = txtPassword.Text.Trim();
            // Saved before closing so the next OnLoad offers the same account.
            DatabaseAndConfigurationHelper.Current.SaveWindowAuthenticationConnectionConfig(winAuth);
            Domain = defaultConfig[1];
            UserName = defaultConfig[0];
            Password = txtPassword.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

		/// <summary>
		/// Check if the username and password are set correctly. 
		/// </summary>
        public static bool CheckAuthenticate(TaskMgrService remoteObject)
        {
            try
            {
                // Returns the service's own answer; exception types not caught below reach the
                // caller.
                return remoteObject.PingService();
            }
            catch (SerializationException ex)
            {
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Ping service failed", ex);
                // One retry after a SerializationException; if the second ping throws, the
                // exception leaves this method.
                return remoteObject.PingService();
            }
            catch (InvalidCredentialException ex)
            {
                // Credential rejections become false so the caller can ask for another account.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Ping service failed", ex);
                return false;
            }
            catch (AuthenticationException ex)
            {
                // InvalidCredentialException derives from AuthenticationException, so its catch
                // must stay above this one for the code to compile.
                BELTARIA.Agent.Common.Logging.LogManager.Logger.Error("Ping service failed", ex);
                return false;
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text and positions come from the form's resources. Enter maps to OK and Esc to Cancel
		/// through AcceptButton and CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowAuthenticationForm));
			this.lblUserName = new Label();
			this.txtUserName = new TextBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblUserName
			// 
			this.lblUserName.AutoEllipsis = true;
			this.lblUserName.BackColor = Color.Transparent;
			resources.ApplyResources(this.lblUserName, "lblUserName");
			this.lblUserName.Name = "lblUserName";
			// 
			// txtUserName
			// 
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoEllipsis = true;
			this.lblPassword.BackColor = Color.Transparent;
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackColor = SystemColors.Control;
			this.btnOK.MinimumSize = new Size(70, 21);
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = SystemColors.Control;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.MinimumSize = new Size(70, 21);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.BackColor = Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.btnCancel);
			this.flowLayoutPanel1.Controls.Add(this.btnOK);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// WindowAuthenticationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblUserName);
			this.Name = "WindowAuthenticationForm";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
