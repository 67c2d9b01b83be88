/*
 * Defines a certificate wizard step with no logic beyond its markup. Its constructor shows Next
 * and Cancel and collapses Previous and Finish.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using TextBox = System.Windows.Controls.TextBox;
using BELTARIA.Agent.Console.Models;


namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// CertificateDetailStep.xaml 的交互逻辑
    /// </summary>
    public partial class CertificateDetailStep : RSPWizardContentBase
    {
        public CertificateDetailStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }
    }
}
