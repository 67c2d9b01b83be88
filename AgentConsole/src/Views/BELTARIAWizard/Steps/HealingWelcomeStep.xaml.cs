/*
 * Sets up the wizard's opening page. It has no handlers of its own and only fixes which navigation
 * buttons the wizard frame shows, so everything else comes from its XAML.
 */
namespace BELTARIA.Agent.Console.Views.BELTARIAWizard.Steps
{
    using System.Security;
    using System.Windows;

    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using BELTARIA.Agent.Console.Utility;

    using JalteVel;



    public partial class HealingWelcomeStep : BELTARIAWizardWelcomeContent
    {
      
        /// <summary>
        /// First page of the wizard, so Previous and Finish are hidden.
        /// </summary>
        public HealingWelcomeStep()
        {
            InitializeComponent();

            // Next and Cancel are the two ways off this page.
            CanMoveNext = Visibility.Visible;
            CanMovePrevious = Visibility.Collapsed;
            CanCancel = Visibility.Visible;
            CanFinish = Visibility.Collapsed;
        }
    }
}
