/*
 * Collects an agent host, port, user name and password, fills them from saved settings when the
 * form loads, and exports the current task to an agent service when one of three buttons is
 * pressed. The shared click handler reads the task file and every stylesheet in
 * MainForm.StyleSheetPathDict as text, saves the settings, then calls the import method for that
 * button: .NET Remoting over TCP for 2.3, paired WCF net.tcp channels for 2.4, and the same pair
 * with a duplex task channel for 3.0. Each import logs on, imports and logs off, returns a bool
 * and fills ErrorMessage on most failures; the handler turns the result into DialogResult OK or
 * Abort.
 */
namespace BELTARIA.Studio.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Remoting.Messaging;
    using System.ServiceModel;
    using System.Text;
    using System.Windows.Forms;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Logging;
    using BELTARIA.Agent.Common.Utilities;
    using BELTARIA.Agent.Common.Utilities.Communication;
    using BELTARIA.Agent.Console;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using BELTARIA.Agent.Console.ViewModels.CallbackListener;

    using BELTARIA.Studio.Class.Help;
    using BELTARIA.Studio.WPF;

    public class RSPConnectionConfigForm : Form
    {
        /// <summary>
        /// Nothing in this class assigns components, so the null check in Dispose skips it and only
        /// the base disposal runs.
        /// </summary>
        private IContainer components = null;
        private Panel panel6;
        private TextBox txtRspPassword;
        private TextBox txtRspUserName;
        private TextBox txtRspServer;
        private Label lblPassword;
        private Label lblUserName;
        private Label lblServerName;
        private Label lblDbType;
        /// <summary>
        /// This is also the form's AcceptButton, so pressing Enter exports to 2.3.
        /// </summary>
        private Button btn_Import23;
        private Button btnCancel;
        /// <summary>
        /// The port stays text end to end and is placed into the endpoint URIs without parsing. A
        /// malformed value therefore only fails when a URI or connection is built inside an import
        /// method, and its catch block turns the exception into ErrorMessage.
        /// </summary>
        private TextBox txtRspPort;
        /// <summary>
        /// This is set by the import methods on failure for the caller to show. Some abort paths
        /// leave it unchanged.
        /// </summary>
        public string ErrorMessage = string.Empty;
        private Button btn_Import24;
        private Button btn_Import30;

        /// <summary>
        /// Only the controls are built here; the saved settings are applied later by the Load
        /// handler, once the controls exist.
        /// </summary>
        public RSPConnectionConfigForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel needs no click handler: its DialogResult is Cancel and it is also the form's
        /// CancelButton, so Escape or a click closes the dialog with Cancel and leaves ErrorMessage
        /// untouched.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSPConnectionConfigForm));
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtRspPassword = new System.Windows.Forms.TextBox();
            this.txtRspUserName = new System.Windows.Forms.TextBox();
            this.txtRspPort = new System.Windows.Forms.TextBox();
            this.txtRspServer = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblDbType = new System.Windows.Forms.Label();
            this.btn_Import23 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btn_Import24 = new System.Windows.Forms.Button();
            this.btn_Import30 = new System.Windows.Forms.Button();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.txtRspPassword);
            this.panel6.Controls.Add(this.txtRspUserName);
            this.panel6.Controls.Add(this.txtRspPort);
            this.panel6.Controls.Add(this.txtRspServer);
            this.panel6.Controls.Add(this.lblPassword);
            this.panel6.Controls.Add(this.lblUserName);
            this.panel6.Controls.Add(this.lblServerName);
            this.panel6.Controls.Add(this.lblDbType);
            this.panel6.Location = new System.Drawing.Point(12, 12);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(448, 121);
            this.panel6.TabIndex = 1;
            // 
            // txtRspPassword
            // 
            this.txtRspPassword.Location = new System.Drawing.Point(150, 88);
            this.txtRspPassword.MaxLength = 200;
            this.txtRspPassword.Name = "txtRspPassword";
            this.txtRspPassword.PasswordChar = '*';
            this.txtRspPassword.Size = new System.Drawing.Size(116, 20);
            this.txtRspPassword.TabIndex = 6;
            // 
            // txtRspUserName
            // 
            this.txtRspUserName.Location = new System.Drawing.Point(150, 60);
            this.txtRspUserName.MaxLength = 200;
            this.txtRspUserName.Name = "txtRspUserName";
            this.txtRspUserName.Size = new System.Drawing.Size(116, 20);
            this.txtRspUserName.TabIndex = 5;
            this.txtRspUserName.Text = "admin";
            // 
            // txtRspPort
            // 
            this.txtRspPort.Location = new System.Drawing.Point(198, 29);
            this.txtRspPort.MaxLength = 200;
            this.txtRspPort.Name = "txtRspPort";
            this.txtRspPort.Size = new System.Drawing.Size(128, 20);
            this.txtRspPort.TabIndex = 3;
            this.txtRspPort.Text = "48800";
            // 
            // txtRspServer
            // 
            this.txtRspServer.Location = new System.Drawing.Point(198, 4);
            this.txtRspServer.MaxLength = 200;
            this.txtRspServer.Name = "txtRspServer";
            this.txtRspServer.Size = new System.Drawing.Size(128, 20);
            this.txtRspServer.TabIndex = 1;
            this.txtRspServer.Text = "localhost";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPassword.Location = new System.Drawing.Point(12, 91);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(112, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "RSP Agent Password:";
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
            this.lblServerName.Text = "RSP Agent Server(default:localhost):";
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
            this.btn_Import23.Location = new System.Drawing.Point(258, 139);
            this.btn_Import23.Name = "btn_Import23";
            this.btn_Import23.Size = new System.Drawing.Size(120, 23);
            this.btn_Import23.TabIndex = 3;
            this.btn_Import23.Text = "Export to RSP 2.3";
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
            // btn_Import24
            // 
            this.btn_Import24.Location = new System.Drawing.Point(132, 139);
            this.btn_Import24.Name = "btn_Import24";
            this.btn_Import24.Size = new System.Drawing.Size(120, 23);
            this.btn_Import24.TabIndex = 2;
            this.btn_Import24.Text = "Export to RSP 2.4";
            this.btn_Import24.UseVisualStyleBackColor = true;
            this.btn_Import24.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // btn_Import30
            // 
            this.btn_Import30.Location = new System.Drawing.Point(6, 139);
            this.btn_Import30.Name = "btn_Import30";
            this.btn_Import30.Size = new System.Drawing.Size(120, 23);
            this.btn_Import30.TabIndex = 4;
            this.btn_Import30.Text = "Export to RSP 3.0";
            this.btn_Import30.UseVisualStyleBackColor = true;
            this.btn_Import30.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // RSPConnectionConfigForm
            // 
            this.AcceptButton = this.btn_Import23;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(471, 169);
            this.Controls.Add(this.btn_Import30);
            this.Controls.Add(this.btn_Import24);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btn_Import23);
            this.Controls.Add(this.panel6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RSPConnectionConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to RSP Agent Service";
            this.Load += new System.EventHandler(this.RSPConnectionConfigForm_Load);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A null configuration leaves the designer defaults in place: localhost, port 48800 and
        /// user admin.
        /// </summary>
        protected void LoadData()
        {
            // A single helper instance, reached through Current, both supplies these settings here
            // and stores them in SaveData.
            RspAgentServiceConnectionConfig dbConnConfig = DatabaseAndConfigurationHelper.Current.GetRspConnectionConfig();
            if (dbConnConfig == null)
            {
                return;
            }

            // The stored values are copied in as they are; SaveData trimmed them when they were
            // saved.
            this.txtRspPort.Text = dbConnConfig.Port;
            this.txtRspServer.Text = dbConnConfig.Server;
            this.txtRspUserName.Text = dbConnConfig.UserName;
            this.txtRspPassword.Text = dbConnConfig.Password;
        }

        /// <summary>
        /// Values are trimmed before they are stored. The result is whatever the helper reports,
        /// and false aborts the export.
        /// </summary>
        protected bool SaveData()
        {
            // A fresh object is filled with all four fields, so each save writes the whole set
            // rather than merging with earlier settings.
            RspAgentServiceConnectionConfig dbConnConfig = new RspAgentServiceConnectionConfig();
            dbConnConfig.Server = this.txtRspServer.Text.Trim();
            dbConnConfig.Port = this.txtRspPort.Text.Trim();
            dbConnConfig.UserName = this.txtRspUserName.Text.Trim();
            dbConnConfig.Password = this.txtRspPassword.Text.Trim();

            return DatabaseAndConfigurationHelper.Current.SaveRspConnectionConfig(dbConnConfig);
        }

        private void btnTestDbConnection_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All three export buttons share this handler, and the sender picks the service
        /// generation. Setting DialogResult closes the modal dialog, so a failure ends it with
        /// Abort and the caller reads ErrorMessage.
        /// </summary>
        private void btn_Import_Click(object sender, EventArgs e)
        {
            string taskContent = string.Empty;
            Dictionary<string, string> styleSheetDict = new Dictionary<string, string>();

            // MainForm.CurrentTaskFileName must name an existing, readable file. FileMode.Open
            // throws otherwise, and this handler has no catch, so that exception does not become
            // an Abort result.
            using (FileStream fs = new FileStream(MainForm.CurrentTaskFileName, FileMode.Open, FileAccess.Read))
            {
                // StreamReader still honours a byte-order mark, so a file that starts with a
                // UTF-16 mark is decoded as UTF-16 and not as UTF-8.
                StreamReader reader = new StreamReader(fs, Encoding.UTF8);
                taskContent = reader.ReadToEnd();
            }

            // An empty task file aborts before the configuration is saved, and ErrorMessage stays
            // as it was.
            if (string.IsNullOrEmpty(taskContent))
            {
                DialogResult = DialogResult.Abort;
                return;
            }

            // The contents of the stylesheets are sent, not their paths. Each file is read whole
            // under the same key it has in MainForm.StyleSheetPathDict, and the same existence
            // rule as for the task file applies to every path.
            foreach (KeyValuePair<string, string> each in MainForm.StyleSheetPathDict)
            {
                using (FileStream fs = new FileStream(each.Value, FileMode.Open, FileAccess.Read))
                {
                    StreamReader reader = new StreamReader(fs, Encoding.UTF8);
                    string stylesheetContent = reader.ReadToEnd();
                    // The keys come from another dictionary, so they are unique and Add cannot
                    // throw on a duplicate.
                    styleSheetDict.Add(each.Key, stylesheetContent);
                }
            }

            // Save config.
            if (!SaveData())
            {
                // The settings are saved before any connection is tried, so they persist even when
                // the export later fails.
                DialogResult = DialogResult.Abort;
                return;
            }

            // The sender is compared by reference with the three export buttons. A sender that
            // matches none of them leaves DialogResult unset, so the dialog stays open after the
            // settings have been saved.
            if (sender as Button == this.btn_Import23)
            {
                // The import gets the text boxes' text as typed, not the trimmed copies that
                // SaveData stored.
                if (!ImportIntoRsp23AgentService(txtRspServer.Text, txtRspPort.Text,
                   this.txtRspUserName.Text, this.txtRspPassword.Text, taskContent, styleSheetDict))
                {
                    DialogResult = DialogResult.Abort;
                    return;
                }

                // Setting OK closes the modal dialog and tells the caller the export succeeded;
                // ErrorMessage is not reset on this path.
                DialogResult = DialogResult.OK;
            }
            else if (sender as Button == this.btn_Import24)
            {
                if (!ImportIntoRsp24AgentService(txtRspServer.Text, txtRspPort.Text,
                   this.txtRspUserName.Text, this.txtRspPassword.Text, taskContent, styleSheetDict))
                {
                    DialogResult = DialogResult.Abort;
                    return;
                }

                DialogResult = DialogResult.OK;
            }
            else if (sender as Button == this.btn_Import30)
            {
                if (!ImportIntoRsp30AgentService(txtRspServer.Text, txtRspPort.Text,
                   this.txtRspUserName.Text, this.txtRspPassword.Text, taskContent, styleSheetDict))
                {
                    DialogResult = DialogResult.Abort;
                    return;
                }

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Builds two independent client channels, one for user calls and one for task calls, from
        /// separate factories that share one binding. The logon goes over the user channel and the
        /// import over the task channel.
        /// </summary>
        private bool ImportIntoRsp24AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
        {
            BELTARIA.Agent.Console.RSPAgentServiceClient24.IUserServiceChannel userService = null;
            BELTARIA.Agent.Console.RSPAgentServiceClient24.ITaskServiceChannel taskService = null;
            try
            {
                // The agent hosts net.tcp without security and without a reliable session; the
                // client binding has to match the service's binding, or the channel fails to open.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                EndpointAddress userEndPointAddress = new EndpointAddress(string.Format("net.tcp://{0}:{1}/RSP/UserService", address, port));

                ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient24.IUserServiceChannel> userChannelFactory = new ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient24.IUserServiceChannel>(binding);
                AgentConsoleBehavior userBehavior = new AgentConsoleBehavior();
                userChannelFactory.Endpoint.Behaviors.Add(userBehavior);
                // CreateChannel does not contact the host; a WCF channel opens on its first call.
                // Unreachable hosts or refused connections therefore surface as exceptions from
                // LogOn, and the catch block reports them.
                userService = userChannelFactory.CreateChannel(userEndPointAddress);

                EndpointAddress taskEndPointAddress = new EndpointAddress(string.Format("net.tcp://{0}:{1}/RSP/TaskService", address, port));
                ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient24.ITaskServiceChannel> taskChannelFactory = new ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient24.ITaskServiceChannel>(binding);
                // The same behavior instance is attached to both endpoints.
                taskChannelFactory.Endpoint.Behaviors.Add(userBehavior);
                taskService = taskChannelFactory.CreateChannel(taskEndPointAddress);


                // LogOn, ImportTask and LogOff run in this order, and the first false result ends
                // the sequence. A failed LogOff returns false without setting ErrorMessage.
                if (!userService.LogOn(username, password, ClientType.TaskComposer))
                {
                    ErrorMessage = "Logon RSP Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

                // The cast only works because btn_Import_Click passes a Dictionary; any other
                // IDictionary would throw InvalidCastException, which is caught and its message
                // stored in ErrorMessage.
                if (!taskService.ImportTask(taskFile, (Dictionary<string, string>)styleSheets))
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                // LogOff is reached only after a successful import. When LogOn or ImportTask
                // fails, the disposal in finally is the only cleanup.
                if (!userService.LogOff(username, ClientType.TaskComposer))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                return false;
            }
            finally
            {
                // Dispose errors are swallowed so that they cannot replace the result or the
                // ErrorMessage already produced by the try block.
                try
                {
                    // Either channel may still be null if building an address or a channel threw
                    // before it was assigned. Dispose closes a channel that was created.
                    if (userService != null)
                    {
                        userService.Dispose();
                    }
                    if (taskService != null)
                    {
                        taskService.Dispose();
                    }
                }
                catch { }
            }

        }


        /// <summary>
        /// Follows the same sequence as the 2.4 import, but with the 3.0 contract types. The task
        /// channel is duplex, and ImportTask also receives the local task file path.
        /// </summary>
        private bool ImportIntoRsp30AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
        {
            IUserServiceChannel userService = null;
            ITaskServiceChannel taskService = null;
            try
            {
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                EndpointAddress userEndPointAddress = new EndpointAddress(string.Format("net.tcp://{0}:{1}/RSP/UserService", address, port));

                ChannelFactory<IUserServiceChannel> userChannelFactory = new ChannelFactory<IUserServiceChannel>(binding);
                AgentConsoleBehavior userBehavior = new AgentConsoleBehavior();
                userChannelFactory.Endpoint.Behaviors.Add(userBehavior);
                userService = userChannelFactory.CreateChannel(userEndPointAddress);

                EndpointAddress taskEndPointAddress = new EndpointAddress(string.Format("net.tcp://{0}:{1}/RSP/TaskService", address, port));
                // The listener is local to this call, so the subscription below cannot outlive the
                // import.
                TaskCallBackListener taskCallBack = new TaskCallBackListener();
                InstanceContext instanceContext = new InstanceContext(taskCallBack);

                // The 3.0 task contract is duplex, so the channel needs an InstanceContext whose
                // listener receives the service's callbacks during ImportTask.
                DuplexChannelFactory<ITaskServiceChannel> taskChannelFactory = new DuplexChannelFactory<ITaskServiceChannel>(instanceContext, binding);
                taskChannelFactory.Endpoint.Behaviors.Add(userBehavior);
                taskService = taskChannelFactory.CreateChannel(taskEndPointAddress);
                // The handler is attached before ImportTask, so callbacks that the service sends
                // during the import are raised on it.
                taskCallBack.TaskChanged += new TaskChangedEventHandler(taskCallBack_TaskChanged);

                if (!userService.LogOn(username, password, ClientType.TaskComposer))
                {
                    ErrorMessage = "Logon RSP Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

                // The agent finds the task's .key file beside the task file (same machine).
                bool imported = taskService.ImportTask(taskFile, (Dictionary<string, string>)styleSheets, MainForm.CurrentTaskFileName);
                // Removing a new delegate instance still detaches the handler, because delegates
                // with the same target and method compare equal. It is detached before the result
                // is checked, so it is removed on both outcomes.
                taskCallBack.TaskChanged -= new TaskChangedEventHandler(taskCallBack_TaskChanged);
                if (!imported)
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                if (!userService.LogOff(username, ClientType.TaskComposer))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                return false;
            }
            finally
            {
                try
                {
                    if (userService != null)
                    {
                        userService.Dispose();
                    }
                    if (taskService != null)
                    {
                        taskService.Dispose();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The empty body means TaskChanged callbacks that arrive during a 3.0 import are received
        /// and then ignored.
        /// </summary>
        private void taskCallBack_TaskChanged(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity taskEntity, BELTARIA.Agent.Console.RSPAgentServiceClient.RSPCallBackOperation operation)
        {
        }

        /// <summary>
        /// Talks to the service through a .NET Remoting proxy over TCP instead of WCF. A single
        /// proxy handles logon, import and logoff, and the user may be prompted for Windows
        /// credentials first.
        /// </summary>
        private bool ImportIntoRsp23AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
        {
            string uri = "tcp://{0}:{1}/TaskMgrService.rem";
            // A second registration of a channel with the same name throws, so the finally block
            // always unregisters it, and each export registers afresh.
            TcpClientChannel channel = new TcpClientChannel();

            try
            {
                ////Register a Channel
                ChannelServices.RegisterChannel(channel, true);

                // The version is stored in this thread's call context under the key ClientVersion
                // before any remote call is made on the proxy.
                CallContext.SetData("ClientVersion", new BELTARIA.Agent.Remoting.VersionData(Utility.VersionNumber));
                //get the Service Object
                BELTARIA.Agent.Remoting.TaskMgrService taskService = (BELTARIA.Agent.Remoting.TaskMgrService)Activator.GetObject(
                    typeof(BELTARIA.Agent.Remoting.TaskMgrService), string.Format(uri, address, port));

                DialogResult Result = DialogResult.None;

                // When CheckAuthenticate returns false, the user is asked for a domain, user name
                // and password. These are written into the proxy's channel sink properties, so the
                // later calls on this proxy carry them.
                if (!WindowAuthenticationForm.CheckAuthenticate(taskService))
                {
                    WindowAuthenticationForm windowAuthenticationForm = new WindowAuthenticationForm();
                    windowAuthenticationForm.StartPosition = FormStartPosition.CenterScreen;
                    Result = windowAuthenticationForm.ShowDialog();
                    LogManager.Logger.Error(windowAuthenticationForm.Domain + "-" + windowAuthenticationForm.UserName);
                    if (Result != DialogResult.OK)
                    {
                        // A cancelled credential prompt returns false without setting
                        // ErrorMessage.
                        return false;
                    }
                    else
                    {
                        LogManager.Logger.Error(windowAuthenticationForm.Domain + "-" + windowAuthenticationForm.UserName);
                        ChannelServices.GetChannelSinkProperties(
                        taskService)["domain"] = windowAuthenticationForm.Domain;
                        ChannelServices.GetChannelSinkProperties(
                        taskService)["username"] = windowAuthenticationForm.UserName;
                        ChannelServices.GetChannelSinkProperties(
                        taskService)["password"] = windowAuthenticationForm.Password;
                    }
                }
                if (taskService == null)
                {
                    ErrorMessage = "Can not get the remoting object from Target Address: " + address;
                    return false;
                }

                // Unlike the WCF versions, logon, import and logoff all go through this one proxy
                // object.
                if (!taskService.LogOn(username, password, BELTARIA.Agent.Remoting.ClientType.TaskComposer))
                {
                    ErrorMessage = "Logon RSP Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

                // The dictionary is passed as an IDictionary, so this path does not need the
                // Dictionary cast used by the WCF imports.
                if (!taskService.ImportTask(taskFile, styleSheets))
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                if (!taskService.LogOff(username, BELTARIA.Agent.Remoting.ClientType.TaskComposer))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// LoadData runs here rather than in the constructor. Saved settings then overwrite the
        /// designer defaults just before the form is first shown.
        /// </summary>
        private void RSPConnectionConfigForm_Load(object sender, EventArgs e)
        {
            LoadData();
        }
    }
}
