/*
 * Defines a certificate wizard step page that shows Next and Cancel and collapses Previous and
 * Finish.
 */
using System;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// CertificateInstallStep.xaml 的交互逻辑
    /// </summary>
    public partial class CertificateInstallStep : RSPWizardContentBase
    {
        public CertificateInstallStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }
    }
}
