/*
 * Defines the certificate wizard's welcome page, which shows Next and Cancel and collapses
 * Previous and Finish.
 */
using System;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// CertificateWelcomeStep.xaml 的交互逻辑
    /// </summary>
    public partial class CertificateWelcomeStep : RSPWizardWelcomeContent
    {
        public CertificateWelcomeStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }
    }
}
