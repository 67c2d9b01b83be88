/*
 * Runs a dialog where the user edits the list of agent servers the console monitors; the form is
 * its own binding source for the rows, the selection and three relay commands. The constructor
 * puts a default row for the local agent first, then the servers from
 * MemoryCloneUtility.MemoryClone, which are also kept in duplicateServers. Add and Delete change
 * both lists together, so duplicateServers stays equal to the shown list minus the local row. Save
 * checks every row, including the local one, and only when all pass hands duplicateServers to the
 * controller's config, saves it and closes.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.ViewModels.Commands;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;


namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    /// <summary>
    /// BELTARIAManageBELTARIAAgentForm.xaml 的交互逻辑
    /// </summary>
    public partial class BELTARIAManageBELTARIAAgentForm : JalteVel.FixedWindow, INotifyPropertyChanged
    {
        public BELTARIAManageBELTARIAAgentForm()
        {
            InitializeComponent();

            // Each predicate reads the current rows, so Save stays unavailable while any row has
            // an empty field, and Delete while no removable row is passed.
            this.SaveCommand = new RelayCommand(this.Save, this.CanSave);
            this.AddCommand = new RelayCommand(this.Add, this.CanAdd);
            this.DeleteCommand = new RelayCommand(this.Delete, this.CanDelete);

            //Add the local agent to configured config table as default two line.
            this.ConfiguredBELTARIAServer.Add(new RSPServer { Name = GeneralResources.General_Text_Default, ServiceAddress = AgentConsoleConfig.LocalAgentAddress, ServicePort = AgentConsoleConfig.LocalAgentPort, IsLocalAgent = true });
            // The local row goes only into the displayed list, never into duplicateServers, so it
            // is shown and validated but never written by Save.
            this.duplicateServers = MemoryCloneUtility.MemoryClone(AgentConsoleController.Instance.AgentConsoleConfig.ConfiguredBELTARIAServer) as ObservableCollection<RSPServer>;
            foreach (RSPServer server in this.duplicateServers)
            {
                this.ConfiguredBELTARIAServer.Add(server);
            }

            this.DataContext = this;
        }

        #region delete command

        /// <summary>
        /// Rejects a null or non-RSPServer parameter and the local agent row, so the default row
        /// cannot be removed.
        /// </summary>
        private bool CanDelete(object parameter)
        {
            RSPServer monitoredBELTARIAAgent = parameter as RSPServer;
            if (monitoredBELTARIAAgent == null || monitoredBELTARIAAgent.IsLocalAgent)
            {
                return false;
            }
            return true;
        }

        private void Delete(object parameter)
        {
            RSPServer monitoredBELTARIAAgent = parameter as RSPServer;
            if (monitoredBELTARIAAgent == null)
            {
                return;
            }

            // Checked again because Delete can be invoked without CanDelete having run; removing
            // from both lists keeps the saved list in step with the shown one.
            if (!monitoredBELTARIAAgent.IsLocalAgent)
            {
                this.ConfiguredBELTARIAServer.Remove(monitoredBELTARIAAgent);
                this.duplicateServers.Remove(monitoredBELTARIAAgent);
            }
        }

        #endregion

        #region add command

        private bool CanAdd(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Reuses a row whose name, address and port are all empty instead of stacking blank rows:
        /// pressing Add twice leaves one blank row, selected.
        /// </summary>
        private void Add(object paramter)
        {
            foreach (RSPServer server in this.ConfiguredBELTARIAServer)
            {
                if (string.IsNullOrEmpty(server.Name) && string.IsNullOrEmpty(server.ServiceAddress) && string.IsNullOrEmpty(server.ServicePort))
                {
                    this.SelectedServer = server;

                    return;
                }
            }

            // The new row goes into both lists so it is saved once filled in; while blank it keeps
            // CanSave false.
            RSPServer newMonitoredBELTARIAAgent = new RSPServer { Name = string.Empty, ServiceAddress = string.Empty, ServicePort = string.Empty };
            this.ConfiguredBELTARIAServer.Add(newMonitoredBELTARIAAgent);
            this.duplicateServers.Add(newMonitoredBELTARIAAgent);
            this.SelectedServer = newMonitoredBELTARIAAgent;
        }

        #endregion

        #region save command

        /// <summary>
        /// Only checks for empty fields; port parsing and range are left to Save, which also points
        /// at the offending row.
        /// </summary>
        private bool CanSave(object parameter)
        {
            foreach (RSPServer server in this.ConfiguredBELTARIAServer)
            {
                if (string.IsNullOrEmpty(server.Name))
                {
                    return false;

                }
                else if (string.IsNullOrEmpty(server.ServiceAddress))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(server.ServicePort))
                {
                    return false;
                }
            }

            return true;
        }

        private void Save(object parameter)
        {
            // Rows are checked in display order and the loop stops at the first bad one: it warns,
            // selects that row and returns without saving; only fully valid rows reach continue.
            foreach (RSPServer server in this.ConfiguredBELTARIAServer)
            {
                if (string.IsNullOrEmpty(server.Name))
                {
                    BELTARIAMessageBox.ShowWarning(GeneralResources.Val_Error_NoAgentAddress);
                }
                else if (string.IsNullOrEmpty(server.ServiceAddress))
                {
                    BELTARIAMessageBox.ShowWarning(GeneralResources.Val_Error_NoAgentAddress);
                }
                else if (string.IsNullOrEmpty(server.ServicePort))
                {
                    BELTARIAMessageBox.ShowWarning(GeneralResources.Val_Error_ServicePort);
                }
                else
                {
                    int port;
                    // Ports from 1025 to 65535 inclusive pass: "8080" continues, "80" or "70000"
                    // gets the range warning, and "abc" fails TryParse with the port warning.
                    if (!int.TryParse(server.ServicePort, out port))
                    {
                        BELTARIAMessageBox.ShowWarning(GeneralResources.Val_Error_ServicePort);
                    }
                    else if (!(port >= 1025 && port <= 65535))
                    {
                        BELTARIAMessageBox.ShowWarning(String.Format(GeneralResources.Val_Error_ServicePortRange, 1025, 65535));
                    }
                    else
                    {
                        continue;
                    }
                }

                this.SelectedServer = server;

                return;
            }

            // Reached only when every row passed; the config's list becomes duplicateServers,
            // which leaves out the local row, before SaveConfig runs.
            AgentConsoleController.Instance.AgentConsoleConfig.ConfiguredBELTARIAServer = this.duplicateServers;
            AgentConsoleController.Instance.AgentConsoleConfig.SaveConfig();

            this.Close();
        }

        #endregion

        #region event

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising when nothing has subscribed.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region command property

        public RelayCommand SaveCommand
        {
            get;
            set;
        }

        public RelayCommand AddCommand
        {
            get;
            set;
        }

        public RelayCommand DeleteCommand
        {
            get;
            set;
        }

        #endregion

        #region get set

        private ObservableCollection<RSPServer> configuredBELTARIAServer = new ObservableCollection<RSPServer>();
        private ObservableCollection<RSPServer> duplicateServers;
        //The configured RSPServer which the user can edit.
        public ObservableCollection<RSPServer> ConfiguredBELTARIAServer
        {
            get
            {
                return this.configuredBELTARIAServer;
            }
            set
            {
                this.configuredBELTARIAServer = value;
                OnPropertyChanged("ConfiguredBELTARIAServer");
            }
        }

        /// <summary>
        /// Starts as an empty placeholder rather than null until a row is chosen by Add, a failed
        /// Save or a focused text box.
        /// </summary>
        private RSPServer selectedServer = new RSPServer();
        //Contains the current selected config table from ConfiguredBELTARIAServer
        public RSPServer SelectedServer
        {
            get
            {
                return this.selectedServer;
            }
            set
            {
                this.selectedServer = value;
                OnPropertyChanged("SelectedServer");
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Selects the row stored in the focused text box's Tag, so editing a field moves the
        /// selection to its row; a Tag of another type sets the selection to null.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as System.Windows.Controls.TextBox;

            RSPServer server = textbox.Tag as RSPServer;
            this.SelectedServer = server;
        }

        #endregion
    }
}
