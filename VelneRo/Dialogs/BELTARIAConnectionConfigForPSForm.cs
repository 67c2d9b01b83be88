/*
 * Shows and stores the settings for connecting to the agent service. When the form loads, LoadData
 * fills the text boxes from the stored config, or keeps the designer defaults if none is stored.
 * When OK is pressed, btn_Import_Click first runs TestConnection, which logs on and then off over
 * net.tcp. Only if that succeeds does SaveData store the trimmed values. TestConnection writes
 * ErrorMessage when logon fails or a call throws.
 */
using System;
using System.Windows.Forms;
using BELTARIA.Studio.Class.Help;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Studio.Dialogs
{
    public partial class BELTARIAConnectionConfigForPSForm : Form
    {
        /// <summary>
        /// Set by TestConnection when logon fails or an exception is caught, so the caller can read
        /// it after the dialog closes with Abort.
        /// </summary>
        public string ErrorMessage = string.Empty;
        public BELTARIAConnectionConfigForPSForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the helper returns null, the designer defaults (localhost, 48800, admin) stay in the
        /// boxes.
        /// </summary>
        protected void LoadData()
        {
            RspAgentServiceConnectionConfig config = DatabaseAndConfigurationHelper.Current.GetRspConnectionConfig();
            if (config == null)
            {
                return;
            }
            txtBeltariaPort.Text=config.Port;
            txtBeltariaServer.Text = config.Server;
            txtBeltariaUserName.Text = config.UserName;
            txtBeltariaPassword.Text = config.Password;
        }

        /// <summary>
        /// Builds a new config from the trimmed field values and returns whatever the helper
        /// reports for saving it.
        /// </summary>
        protected bool SaveData()
        {
            RspAgentServiceConnectionConfig config = new RspAgentServiceConnectionConfig();
            config.Server = txtBeltariaServer.Text.Trim();
            config.Port = txtBeltariaPort.Text.Trim();
            config.UserName = txtBeltariaUserName.Text.Trim();
            config.Password = txtBeltariaPassword.Text.Trim();

            return DatabaseAndConfigurationHelper.Current.SaveRspConnectionConfig(config);
        }


        /// <summary>
        /// The OK button already sets DialogResult to OK before Click runs. A failed test overrides
        /// it with Abort and skips SaveData.
        /// </summary>
        private void btn_Import_Click(object sender, EventArgs e)
        {
            if(!TestConnection(txtBeltariaServer.Text,txtBeltariaPort.Text,txtBeltariaUserName.Text,txtBeltariaPassword.Text))
            {
                this.DialogResult =DialogResult.Abort ;
                return;
            }          
            this.SaveData();
        }

        /// <summary>
        /// Returns true only when both LogOn and LogOff succeed for the TaskComposer client type.
        /// </summary>
        private bool TestConnection(string address, string port, string username, string password)
        {
            BELTARIA.Agent.Console.RSPAgentServiceClient.IUserServiceChannel channel = null;
            try
            {
                // As the agent hosts it: no security, no reliable session, under /RSP/.
                System.ServiceModel.NetTcpBinding binding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None);
                System.ServiceModel.EndpointAddress address1 =
                        new System.ServiceModel.EndpointAddress(
                        string.Format("net.tcp://{0}:{1}/RSP/UserService", address, port));

                System.ServiceModel.ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient.IUserServiceChannel> channelFactory = new System.ServiceModel.ChannelFactory<BELTARIA.Agent.Console.RSPAgentServiceClient.IUserServiceChannel>(binding);
                BELTARIA.Agent.Common.Utilities.Communication.AgentConsoleBehavior behavior =
                    new BELTARIA.Agent.Common.Utilities.Communication.AgentConsoleBehavior();
                // The behavior is added before CreateChannel, which opens the factory and fixes
                // its endpoint description.
                channelFactory.Endpoint.Behaviors.Add(behavior);
                channel = channelFactory.CreateChannel(address1);
                if (!channel.LogOn(username, password, BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType.TaskComposer))
                {
                    ErrorMessage = "Logon BELTARIA Agent Service failed. Please check the UserName and Password.";
                    return false;
                }
                if(!channel.LogOff(username, BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType.TaskComposer))
                {
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                ErrorMessage =ex.Message;
                return false;
            }
            finally 
            {
                // Disposing a faulted channel can throw. The empty catch stops that from replacing
                // the method's result.
                try
                {
                    if (channel != null)
                    {
                        channel.Dispose();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent.
        /// </summary>
        private void BELTARIAConnectionConfigForm_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }
    }
}
