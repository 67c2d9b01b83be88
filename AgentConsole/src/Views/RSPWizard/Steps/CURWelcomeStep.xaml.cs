/*
 * Code-behind for the wizard's welcome step. It derives from the welcome content base rather than
 * the plain step base and shows only the Next and Cancel buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURWelcomeStep.xaml
    /// </summary>
    public partial class CURWelcomeStep : RSPWizardWelcomeContent
    {
        public CURWelcomeStep()
        {
            this.InitializeComponent();

            // No input is checked here, so NextEnabled keeps the base class value.
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }
    }
}
