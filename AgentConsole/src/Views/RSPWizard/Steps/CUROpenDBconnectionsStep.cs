/*
 * Defines a CUR wizard step page that shows only Next and Cancel. Its refresh button asks the CUR
 * task view model to reload the open database connections it exposes.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System.Windows.Threading;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPControl;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// CUROpenDBConnectionsStep.xaml 的交互逻辑
    /// </summary>
    public partial class CUROpenDBConnectionsStep : RSPWizardContentBase
    {
        public CUROpenDBConnectionsStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws if the DataContext is another type. A null DataContext passes the
            // cast and is then skipped by the check.
            RSPCURTaskWizardViewModel rspSystemTaskVM = (RSPCURTaskWizardViewModel)this.DataContext;
            if (rspSystemTaskVM != null)
            {
                rspSystemTaskVM.RefreshOpenDBConnections();
            }
        }
    }
    }
