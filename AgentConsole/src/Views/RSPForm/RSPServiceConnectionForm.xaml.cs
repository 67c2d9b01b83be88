using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPServiceConnectionForm.xaml
    /// </summary>
    public partial class RSPServiceConnectionForm : FixedWindow
    {
        /// <summary>
        /// Shared across instances; used only to produce password salts.
        /// </summary>
        private static readonly RandomNumberGenerator rnd = RandomNumberGenerator.Create();

        private ServiceConnectionViewModel viewModel;

        private readonly string SERVICE_CONNECTION_JAR = "B1Tools.jar";
        private readonly string SERVICE_CONNECTION_CMD_ENVVAR_B1KEY = "B1key";
        private readonly string SERVICE_CONNECTION_CMD_ENVVAR_B1PW = "B1pw";
        /// <summary>
        /// The %name% form lets the command shell expand the value, so the secret itself never
        /// appears on the command line.
        /// </summary>
        private readonly string SERVICE_CONNECTION_CMD_ARGS_ENVVAR = "-D{0}=%{0}% ";
        private readonly string SERVICE_CONNECTION_CMD_ARGS_LOGIN = "-login {0} {1}";
        readonly string SERVICE_CONNECTION_CMD_ARGS = "-jar \"{0}\" -app {1} ";
        readonly string SERVICE_CONNECTION_APP_SIW = "B1SIW";
        readonly string SERVICE_CONNECTION_APP_RCSO = "B1RCSO";
        readonly string SERVICE_CONNECTION_APP_RCIW = "B1RCIW";

        public RSPServiceConnectionForm()
        {
            InitializeComponent();
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel = new ServiceConnectionViewModel();
            viewModel.LoadSUserConf();
            DataContext = viewModel;
        }

        /// <summary>
        /// Handles the click event for the cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the click event for the save button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SaveSUserConf();

            BELTARIAMessageBox.Show(GeneralResources.Config_Info_SaveSuccess);
        }

        private void RCCW_Link_Click(object sender, RoutedEventArgs e)
        {
            StartSCJavaApp(SERVICE_CONNECTION_APP_RCIW);
        }

        /// <summary>
        /// Handles the click event for the SIW link.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SIW_Link_Click(object sender, RoutedEventArgs e)
        {
            StartSCJavaApp(SERVICE_CONNECTION_APP_SIW);
        }

        /// <summary>
        /// Handles the click event for the SIW instructions link.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SIW_Instructions_Link_Click(object sender, RoutedEventArgs e)
        {
            Window dialog = new RSPSIWToolInstructionsDialog();
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Handles the click event for the RCSO link.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RCSO_Link_Click(object sender, RoutedEventArgs e)
        {
            StartSCJavaApp(SERVICE_CONNECTION_APP_RCSO);
        }

        private void Troubleshooting_Link_Click(object sender, RoutedEventArgs e)
        {
            LinkUtility.OpenPath(BELTARIA.Agent.Common.Utilities.Utility.RemoteConnectionLogFolder);
        }

        #region Helpers methods

        /// <summary>
        /// Builds the full path of the service connection jar.
        /// </summary>
        private string GetServiceConnectionJarPath()
        {
            return Path.Combine(BELTARIA.Agent.Common.Utilities.Utility.ServiceConnectionFolder, SERVICE_CONNECTION_JAR);
        }

        /// <summary>
        /// Starts a new client connection to the specified service connection application (java).
        /// </summary>
        /// <param name="app">Name of the application: B1SIW, B1RCSO, B1RCIW</param>
        private void StartSCJavaApp(string app)
        {
            string paramsString = GetServiceConnectionJarPath();
            // The jar path comes first and is quoted so paths with spaces stay a single argument.
            string cmdArgs = string.Format(SERVICE_CONNECTION_CMD_ARGS, paramsString, app); // NOTE JAR path must be the first argument !!!

            Dictionary<string, string> cmdEnvVars = new Dictionary<string, string>();

            var user = viewModel.SUser;
            var password = viewModel.Pw;

            // With the download settings selected, the stored user and password here are ignored.
            if (viewModel.UseConfigFromSWU)
            {
                var result = AgentConsoleController.Instance.ConfigurationService.GetDownloadConfig();

                user = result.downloadUser;
                password = result.downloadPassword;
            }

            // Without a user, no login arguments or credential variables are passed and the tool
            // starts unauthenticated.
            if (string.IsNullOrWhiteSpace(user) == false)
            {
                string systemId = GetSystemNumber();

                if (string.IsNullOrWhiteSpace(systemId))
                {
                    // Falls back to system number 0 when the service returns none.
                    systemId = "0";
                }

                cmdArgs += string.Format(SERVICE_CONNECTION_CMD_ARGS_LOGIN, QuoteArgument(user), systemId);
                
                // An empty password is still encrypted and passed; only null skips it.
                if (password != null)
                {
                    // A fresh salt per launch; it travels beside the ciphertext in a separate
                    // variable.
                    int salt = NextSalt();
                    string encryptedPassword = SCCTPCryptographer.Encrypt(password, salt);

                    cmdEnvVars.Add(SERVICE_CONNECTION_CMD_ENVVAR_B1KEY, salt.ToString());
                    cmdEnvVars.Add(SERVICE_CONNECTION_CMD_ENVVAR_B1PW, encryptedPassword);
                }
            }

            // The true flag, the environment dictionary and the "1.8" requirement go to the
            // invoker unchanged; other error codes are not reported here.
            SystemInvoker.JavaError jarAppRes = SystemInvoker.ExecuteJava(true, cmdArgs, cmdEnvVars, JavaProcessedFinished, "1.8");

            switch (jarAppRes)
            {
                case SystemInvoker.JavaError.NoPrivileges:
                    BELTARIAMessageBox.ShowError(GeneralResources.JavaExecErr_NoPrivileges);
                    break;
                case SystemInvoker.JavaError.PreReqWarning:
                    BELTARIAMessageBox.ShowError(GeneralResources.ServConn_Prereq_Warning);
                    break;
            }
        }

        /// <summary>
        /// Creates a non-negative random salt from a cryptographic source.
        /// </summary>
        private static int NextSalt()
        {
            byte[] bytes = new byte[4];
            rnd.GetBytes(bytes);
            // Masking the sign bit keeps the salt non-negative, for example bytes giving -5 become
            // 2147483643.
            return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
        }

        /// <summary>
        /// Wraps a value in quotes so it is passed as a single command line argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Embedded quotes are removed rather than escaped, so a value cannot close the quotes
            // early and inject arguments.
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }

        /// <summary>
        /// Invoked when the java process execution is finished.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void JavaProcessedFinished(object sender, JavaFinishedEventArgs e)
        {
            // Show error(s) in Application's dispatcher (UI) thread
            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new MethodInvoker(
                    delegate
                    {
                        if (string.IsNullOrWhiteSpace(e.Output) == false)
                        {
                            BELTARIAMessageBox.Show(String.Format(GeneralResources.ServConn_JAVA_Error, e.Output));
                        }
                    }));
            }
        }

        private string GetSystemNumber()
        {
            // The channel is disposed after the single call.
            using (RSPAgentServiceClient.IGeneralSerivceChannel proxy = AgentConsoleController.Instance.GeneralService)
            {
                return proxy.GetAgentLevelSystemNumber();
            }
        }

        #endregion Helpers methods
    }
}
