/*
 * Defines a wizard step page whose constructor sets its navigation buttons: Next and Cancel are
 * shown, and Previous and Finish are collapsed.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
		/// <summary>
		/// CURFinishStep.xaml 的交互逻辑
		/// </summary>
		public partial class CURFinishStep : RSPWizardContentBase
		{
		public CURFinishStep()
				{
						InitializeComponent();
						this.CanMoveNext = Visibility.Visible;
						this.CanMovePrevious = Visibility.Collapsed;
						this.CanCancel = Visibility.Visible;
						this.CanFinish = Visibility.Collapsed;
				}
    }
}
