/*
 * Exports the current task to an agent service once the user picks a target version. On Load, the
 * form fills its four text boxes from the stored connection settings. When an export button is
 * clicked, it reads the task file and every style sheet in MainForm.StyleSheetPathDict as UTF-8
 * text, saves the entered settings, and then calls the import method for that button: the 2.4 and
 * 3.0 methods use WCF net.tcp channels to UserService and TaskService, and the 2.3 method uses a
 * .NET Remoting proxy to TaskMgrService.rem. Each import method logs on, imports and logs off in
 * that order, and returns false at the first step that fails. The click handler turns that result
 * into DialogResult OK or Abort, which closes the modal form.
 */
using BELTARIA.Agent.Remoting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Class.Help;
using BELTARIA.Studio.Forms;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Exceptions;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Communication;
using BELTARIAAgent = BELTARIA.Agent.Console.BELTARIAAgentServiceClient24;
using RemotingBELTARIAAgent = BELTARIA.Agent.Console.BELTARIAAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using RemotingBELTARIAAgent23 = BELTARIA.Agent.Remoting.ClientType;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.BELTARIAAgentServiceClient;

namespace BELTARIA.Studio.Dialogs
{
	public partial class BELTARIAConnectionConfigForm : Form
	{
		/// <summary>
		/// Assigned only when an import step fails or throws. An Abort caused by an empty task
		/// file, a failed save, a cancelled credentials dialog or a failed log-off leaves it
		/// unchanged, so it can still hold the text from an earlier attempt.
		/// </summary>
		public string ErrorMessage = string.Empty;

		public BELTARIAConnectionConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// If no configuration is stored, the designer defaults (localhost, 48800, admin, empty
		/// password) remain in the boxes.
		/// </summary>
		protected void LoadData()
		{
			var beltariaConnectionConfig = DatabaseAndConfigurationHelper.Current.GetBeltariaConnectionConfig();
			if (beltariaConnectionConfig == null) return;
			txtBeltariaPort.Text = beltariaConnectionConfig.Port;
			txtBeltariaServer.Text = beltariaConnectionConfig.Server;
			txtBeltariaUserName.Text = beltariaConnectionConfig.UserName;
			txtBeltariaPassword.Text = beltariaConnectionConfig.Password;
		}

		/// <summary>
		/// Only the stored copy is trimmed. btn_Import_Click passes the text boxes' own text to the
		/// import methods. Returns whatever the helper reports, and the caller aborts on false.
		/// </summary>
		protected bool SaveData()
		{
			BeltariaAgentServiceConnectionConfig beltariaAgentServiceConnectionConfig = new BeltariaAgentServiceConnectionConfig();
			beltariaAgentServiceConnectionConfig.Server = txtBeltariaServer.Text.Trim();
			beltariaAgentServiceConnectionConfig.Port = txtBeltariaPort.Text.Trim();
			beltariaAgentServiceConnectionConfig.UserName = txtBeltariaUserName.Text.Trim();
			beltariaAgentServiceConnectionConfig.Password = txtBeltariaPassword.Text.Trim();
			return DatabaseAndConfigurationHelper.Current.SaveBeltariaConnectionConfig(beltariaAgentServiceConnectionConfig);
		}

		private void btnTestDbConnection_Click(object sender, EventArgs e)
		{
			// do nothing.
		}

		/// <summary>
		/// All three export buttons share this handler, and the target protocol is chosen by
		/// comparing sender with each button field. Cancel is not routed here; it closes through
		/// its own DialogResult.
		/// </summary>
		private void btn_Import_Click(object sender, EventArgs e)
		{
			string taskFile = string.Empty;
			Dictionary<string, string> styleSheets = new Dictionary<string, string>();
			using (FileStream stream = new FileStream(MainForm.CurrentTaskFileName, FileMode.Open, FileAccess.Read))
			{
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				taskFile = reader.ReadToEnd();
			}

			// An empty task file aborts before any settings are saved or any connection is made.
			if (string.IsNullOrEmpty(taskFile))
			{
				this.DialogResult = DialogResult.Abort;
				return;
			}

			// Each style sheet is sent by content, not by path. The entry's file is read in full
			// and stored under the same key.
			foreach (var item in MainForm.StyleSheetPathDict)
			{
				using (FileStream stream = new FileStream(item.Value, FileMode.Open, FileAccess.Read))
				{
					StreamReader reader = new StreamReader(stream, Encoding.UTF8);
					string content = reader.ReadToEnd();
					styleSheets.Add(item.Key, content);
				}
			}

			// Settings are saved before connecting, so they persist even if the import later
			// fails. A failed save aborts without contacting the agent.
			if (!SaveData())
			{
				DialogResult = DialogResult.Abort;
				return;
			}

			if (sender == btn_Import23)
			{
				if (!ImportIntoBeltaria23AgentService(txtBeltariaServer.Text, txtBeltariaPort.Text, txtBeltariaUserName.Text, txtBeltariaPassword.Text, taskFile, styleSheets))
				{
					DialogResult = DialogResult.Abort;
					return;
				}
				DialogResult = DialogResult.OK;
			}
			else if (sender == btn_Import24)
			{
				if (!ImportIntoBeltaria24AgentService(txtBeltariaServer.Text, txtBeltariaPort.Text, txtBeltariaUserName.Text, txtBeltariaPassword.Text, taskFile, styleSheets))
				{
					DialogResult = DialogResult.Abort;
					return;
				}
				DialogResult = DialogResult.OK;
			}
			else if (sender == btn_Import30)
			{
				if (!ImportIntoBeltaria30AgentService(txtBeltariaServer.Text, txtBeltariaPort.Text, txtBeltariaUserName.Text, txtBeltariaPassword.Text, taskFile, styleSheets))
				{
					DialogResult = DialogResult.Abort;
					return;
				}
				DialogResult = DialogResult.OK;
			}
		}

		private bool ImportIntoBeltaria24AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
		{
			BELTARIAAgent.IUserServiceChannel userServiceClient = null;
			BELTARIAAgent.ITaskServiceChannel taskServiceClient = null;
			try
			{
                NetTcpBinding binding = new NetTcpBinding();
                EndpointAddress address1 = new EndpointAddress(String.Format("net.tcp://{0}:{1}/BELTARIA/UserService", address, port));
				binding.ReliableSession.Enabled = true;
                binding.ReliableSession.Ordered = true;
                ChannelFactory<BELTARIAAgent.IUserServiceChannel> channelFactory = new ChannelFactory<BELTARIAAgent.IUserServiceChannel>(binding);
                AgentConsoleBehavior agentConsoleBehavior = new AgentConsoleBehavior();
                channelFactory.Endpoint.Behaviors.Add(agentConsoleBehavior);

                userServiceClient = channelFactory.CreateChannel(address1);

                EndpointAddress address2 = new EndpointAddress(String.Format("net.tcp://{0}:{1}/BELTARIA/TaskService", address, port));
                var taskServiceChannel = new ChannelFactory<BELTARIAAgent.ITaskServiceChannel>(binding);
                taskServiceChannel.Endpoint.Behaviors.Add(agentConsoleBehavior);
                taskServiceClient = taskServiceChannel.CreateChannel(address2);

				// The client type passed here comes from the 3.0 client namespace (the
				// RemotingBELTARIAAgent alias), even though the channels are the 2.4 types.
				if (!userServiceClient.LogOn(username, password, RemotingBELTARIAAgent.ClientType.TaskComposer))
				{
                    ErrorMessage = "Logon BELTARIA Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

                // The cast works because btn_Import_Click passes a Dictionary. Any other
                // IDictionary would throw InvalidCastException, which the catch below turns into
                // ErrorMessage.
                if (!taskServiceClient.ImportTask(taskFile, (Dictionary<string, string>)styleSheets))
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                // A failed log-off returns false without setting ErrorMessage, even though the
                // import has already happened.
                if (!userServiceClient.LogOff(username, RemotingBELTARIAAgent.ClientType.TaskComposer))
                {
                    return false;
                }
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				return false;
			}
			finally
			{
				// Errors while disposing the channels are swallowed, so cleanup cannot replace the
				// result already chosen in the try or catch block. The finally block also runs
				// after each early return.
				try
				{
					if (userServiceClient != null)
						userServiceClient.Dispose();
					if (taskServiceClient != null)
						taskServiceClient.Dispose();
				}
				catch
				{
				}
			}

			return true;
		}

		/// <summary>
		/// Works like the 2.4 path, except that the task channel is a duplex channel. Its
		/// InstanceContext wraps a TaskCallBackListener, so the service can call back while the
		/// import runs.
		/// </summary>
		private bool ImportIntoBeltaria30AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
		{
			RemotingBELTARIAAgent.IUserServiceChannel userServiceClient = null;
			RemotingBELTARIAAgent.ITaskServiceChannel taskServiceClient = null;
			try
			{
                NetTcpBinding binding = new NetTcpBinding();
                binding.ReliableSession.Enabled = true;
                binding.ReliableSession.Ordered = true;

                ChannelFactory<RemotingBELTARIAAgent.IUserServiceChannel> channelFactory = new ChannelFactory<RemotingBELTARIAAgent.IUserServiceChannel>(binding);
                AgentConsoleBehavior agentConsoleBehavior = new AgentConsoleBehavior();
                channelFactory.Endpoint.Behaviors.Add(agentConsoleBehavior);

                EndpointAddress address1 = new EndpointAddress(String.Format("net.tcp://{0}:{1}/BELTARIA/UserService", address, port));
                userServiceClient = channelFactory.CreateChannel(address1);
                EndpointAddress address2 = new EndpointAddress(String.Format("net.tcp://{0}:{1}/BELTARIA/TaskService", address, port));
                TaskCallBackListener callbackListener = new TaskCallBackListener();
                var taskServiceChannel = new DuplexChannelFactory<RemotingBELTARIAAgent.ITaskServiceChannel>(new InstanceContext(callbackListener), binding);
                taskServiceChannel.Endpoint.Behaviors.Add(agentConsoleBehavior);
                taskServiceClient = taskServiceChannel.CreateChannel(address2);
                // The handler is attached after the channel is created and removed right after
                // ImportTask returns, which limits it to callbacks raised during this import.
                callbackListener.TaskChanged += taskCallBack_TaskChanged;

				if (!userServiceClient.LogOn(username, password, RemotingBELTARIAAgent.ClientType.TaskComposer))
				{
                    ErrorMessage = "Logon BELTARIA Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

				// The third argument of the 3.0 ImportTask is passed as null.
				bool importSucceed = taskServiceClient.ImportTask(taskFile, (Dictionary<string, string>)styleSheets, null);
				callbackListener.TaskChanged -= taskCallBack_TaskChanged;

                if (!importSucceed)
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                if (!userServiceClient.LogOff(username, RemotingBELTARIAAgent.ClientType.TaskComposer))
                {
                    return false;
                }
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				return false;
			}
			finally
			{

				try
				{
					if (userServiceClient != null)
						userServiceClient.Dispose();
					if (taskServiceClient != null)
						taskServiceClient.Dispose();
				}
				catch
				{
				}
			}

			return true;
		}

		/// <summary>
		/// Receives TaskChanged callbacks during a 3.0 import and ignores them.
		/// </summary>
		void taskCallBack_TaskChanged(RemotingBELTARIAAgent.TaskEntity taskEntity, RemotingBELTARIAAgent.BELTARIACallBackOperation operation)
		{
		}

		/// <summary>
		/// Registers a new TcpClientChannel with security enabled, and always unregisters it in
		/// finally. That way each click starts without a channel left over from an earlier attempt.
		/// </summary>
		private bool ImportIntoBeltaria23AgentService(string address, string port, string username, string password, string taskFile, IDictionary<string, string> styleSheets)
		{
			string remotingUri = "tcp://{0}:{1}/TaskMgrService.rem";
			TcpClientChannel clientChannel = new TcpClientChannel();
			try
			{
				ChannelServices.RegisterChannel(clientChannel, true);
                // Places version data under "ClientVersion" in the call context before the proxy
                // is created and used.
                System.Runtime.Remoting.Messaging.CallContext.SetData("ClientVersion", new BELTARIA.Agent.Remoting.VersionData(Agent.Common.Utilities.Utility.VersionNumber));
				TaskMgrService remotingBELTARIAAgentClient = (TaskMgrService)Activator.GetObject(typeof(TaskMgrService), string.Format(remotingUri, address, port));

				// If the check fails, the user is asked for Windows credentials. Domain, user name
				// and password are then written into the proxy's channel sink properties for later
				// calls. Closing the dialog without OK returns false and leaves ErrorMessage
				// unchanged.
				if (!WindowAuthenticationForm.CheckAuthenticate(remotingBELTARIAAgentClient))
				{
					WindowAuthenticationForm dlg = new WindowAuthenticationForm();
					dlg.StartPosition = FormStartPosition.CenterScreen;
					DialogResult dlgResult = dlg.ShowDialog();
					LogManager.Logger.Debug(dlg.Domain + "-" + dlg.UserName);
                    LogManager.Logger.Error("Concatenating domain with username.");
					if (dlgResult != DialogResult.OK) { return false; }

					LogManager.Logger.Debug(dlg.Domain + "-" + dlg.UserName);
                    LogManager.Logger.Error("Concatenating domain with username.");

                    ChannelServices.GetChannelSinkProperties(remotingBELTARIAAgentClient)["domain"] = dlg.Domain;
                    ChannelServices.GetChannelSinkProperties(remotingBELTARIAAgentClient)["username"] = dlg.UserName;
                    ChannelServices.GetChannelSinkProperties(remotingBELTARIAAgentClient)["password"] = dlg.Password;
				}

                if (remotingBELTARIAAgentClient == null)
                {
                    ErrorMessage = "Can not get the remoting object from Target Address: " + address;
                    return false;
                }

                // Uses the Composer client type from BELTARIA.Agent.Remoting, the type this older
                // service expects.
                if (!remotingBELTARIAAgentClient.LogOn(username, password, RemotingBELTARIAAgent23.Composer))
                {
                    ErrorMessage = "Logon BELTARIA Agent Service failed. Please check the UserName and Password.";
                    return false;
                }

                // Style sheets are passed as the IDictionary itself, with no cast, unlike the WCF
                // paths.
                if (!remotingBELTARIAAgentClient.ImportTask(taskFile, styleSheets))
                {
                    ErrorMessage = "Please check the task content.";
                    return false;
                }

                if (!remotingBELTARIAAgentClient.LogOff(username, RemotingBELTARIAAgent23.Composer))
                {
                    return false;
                }
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				return false;
			}
			finally
			{
				ChannelServices.UnregisterChannel(clientChannel);
			}

			return true;
		}

		/// <summary>
		/// Fills the boxes from the stored settings before the form is first shown, so the user
		/// sees the last saved values.
		/// </summary>
		private void BELTARIAConnectionConfigForm_Load(object sender, EventArgs e)
		{
			LoadData();
		}
	}
}
