/*
 * Defines a partner approval step whose view model is supplied from outside through the ViewModel
 * property. The constructor sets no navigation buttons.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// InitializationApprovalPartnerStep.xaml 的交互逻辑
    /// </summary>
    public partial class InitializationApprovalPartnerStep : RSPWizardContentBase
    {
        PartnerApprovalViewModel viewModel;

        public PartnerApprovalViewModel ViewModel 
        {
            get { return viewModel; }
            set 
            {
                // Both the field and the DataContext are set so that bindings follow the model
                // just assigned. The getter returns null until a model is set.
                this.viewModel = value;
                this.DataContext = value; 
            }
        }
    

        public InitializationApprovalPartnerStep()
        {
            InitializeComponent();
        }
      
    }
}
