/*
 * Builds the overview's connection rows. The database row comes from the server entities already
 * loaded in the console data. The e-mail, SAP and WebDAV rows come from the agent's channel
 * configuration and its record of the last connection over each channel. The shared instance is
 * created on first use. Each refresh clears the list and rebuilds it; when an agent call fails,
 * the error is only logged and the rows added so far stay.
 */
using System;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels.Overview
{
    /// <summary>
    /// One overview row per connection the agent uses: the databases and the e-mail, vendor and
    /// partner (WebDAV) channels, with whether each is reachable.
    /// </summary>
    public class UIConnectionStatusItem : RSPBasicViewModel
    {
        public ConnectionKind Kind { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// These setters raise no PropertyChanged, so rows are replaced on each refresh rather than
        /// updated in place.
        /// </summary>
        public bool IsOK { get; set; }
    }

    public class UIConnectionStatusViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static UIConnectionStatusViewModel instance;

        public static UIConnectionStatusViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        // Checked again inside the lock so that two threads passing the first
                        // check together do not both create an instance.
                        if (instance == null)
                        {
                            instance = new UIConnectionStatusViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// The getter always returns this same collection; Clear and Add notify bindings of the
        /// changes.
        /// </summary>
        public ObservableCollection<UIConnectionStatusItem> ConnectionStatusItems { get; } = new ObservableCollection<UIConnectionStatusItem>();

        /// <summary>
        /// Reads the channel configuration and the connection status from the agent; the database
        /// row is OK when every configured server is online.
        /// </summary>
        public void RefreshConnectionsStatus()
        {
            ConnectionStatusItems.Clear();
            // Starts true, so with no configured servers the database row shows OK. The &= makes a
            // single server that is not Online turn it false.
            bool databasesOnline = true;
            foreach (B1ConnectionEntity connection in Models.RSPAgentConsoleData.Instance.B1ConnectionEntities)
            {
                databasesOnline &= connection.serverStatus == ServerStatus.Online;
            }
            // Added before the try, so the database row survives a failing agent call.
            ConnectionStatusItems.Add(new UIConnectionStatusItem { Kind = ConnectionKind.Database, Name = ConnectionKind.Database.ToString(), IsOK = databasesOnline });

            try
            {
                ChannelConfig channels = AgentConsoleController.Instance.ConfigurationService.GetChannelConfig();
                ConnectionStatusMemoryEntity status;
                // Only the general service channel is disposed after its one call; the
                // configuration service channel is not disposed here.
                using (IGeneralSerivceChannel service = AgentConsoleController.Instance.GeneralService)
                {
                    status = service.GetCurrentConnectionStatus();
                }
                // When either result is null, no channel rows are added and only the database row
                // is shown.
                if (channels != null && status != null)
                {
                    // An enabled channel is OK when the agent's last connection over it succeeded.
                    ConnectionStatusItems.Add(new UIConnectionStatusItem { Kind = ConnectionKind.Email, Name = ConnectionKind.Email.ToString(), IsOK = channels.emailChannel != null && channels.emailChannel.enabled && status.lastSmtpConnectionStatus == ConnectionStatus.Successful });
                    // The SAP row reads sapChannel and the WebDAV row reads partnerChannel; a
                    // disabled or missing channel shows not OK whatever its last status.
                    ConnectionStatusItems.Add(new UIConnectionStatusItem { Kind = ConnectionKind.SAP, Name = ConnectionKind.SAP.ToString(), IsOK = channels.sapChannel != null && channels.sapChannel.enabled && status.lastSapConnectionStatus == ConnectionStatus.Successful });
                    ConnectionStatusItems.Add(new UIConnectionStatusItem { Kind = ConnectionKind.WebDAV, Name = ConnectionKind.WebDAV.ToString(), IsOK = channels.partnerChannel != null && channels.partnerChannel.enabled && status.lastPartnerConnectionStatus == ConnectionStatus.Successful });
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not shown to the user. For example, if
                // GetCurrentConnectionStatus throws, the list keeps only the database row.
                LogManager.Logger.Error(ex);
            }
            OnPropertyChanged("ConnectionStatusItems");
        }
    }
}
