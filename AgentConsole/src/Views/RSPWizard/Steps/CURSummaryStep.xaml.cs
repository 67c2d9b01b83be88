/*
 * Code-behind for the wizard's summary step. It only loads its markup, shows Next and Cancel, and
 * hides Previous and Finish.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURSummaryStep.xaml
    /// </summary>
    public partial class CURSummaryStep : RSPWizardContentBase
    {
        public CURSummaryStep()
        {
            this.InitializeComponent();

            // This step checks no input of its own, so NextEnabled is left as the base class sets
            // it.
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }
    }
}
