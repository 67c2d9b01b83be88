/*
 * Defines a certificate wizard step where databases are picked. Next stays enabled only while at
 * least one database in the view model has IsMonitored set. The check runs again on load, on each
 * checkbox click, and after select-all or unselect-all, which update the view model first.
 */
using System;
using System.Linq;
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
    /// CertificateSelectDatabaseStep.xaml 的交互逻辑
    /// </summary>
    public partial class CertificateSelectDatabaseStep : RSPWizardContentBase
    {
        public CertificateSelectDatabaseStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void RSPWizardContentBase_OnLoaded(object sender, RoutedEventArgs e)
        {
            EnableOrDisableNextButton();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            EnableOrDisableNextButton();
        }

        /// <summary>
        /// enable or disable the Next button state.
        /// </summary>
        private void EnableOrDisableNextButton()
        {
            RSPCertificateWizardViewModel rspSystemTaskVM = (RSPCertificateWizardViewModel)this.DataContext;
            // If the DataContext or its Databases is null, NextEnabled keeps its current value.
            if (rspSystemTaskVM != null && rspSystemTaskVM.Databases != null)
            {
                // Cast throws if any item is not a B1InstanceCompanyEntity. For example, three
                // databases with one monitored enables Next, and none monitored disables it.
                var result = from company in rspSystemTaskVM.Databases.Cast<B1InstanceCompanyEntity>() where company.IsMonitored select company;
                this.NextEnabled = result.Any();
            }
        }

        private void OnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            RSPCertificateWizardViewModel rspSystemTaskVM = (RSPCertificateWizardViewModel)this.DataContext;
            if (rspSystemTaskVM != null)
            {
                // The view model is updated before the check runs, so the check sees the new
                // selection.
                rspSystemTaskVM.OnSelectedAll();
                EnableOrDisableNextButton();
            }
        }

        private void OnUnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            RSPCertificateWizardViewModel rspSystemTaskVM = (RSPCertificateWizardViewModel)this.DataContext;
            if (rspSystemTaskVM != null)
            {
                rspSystemTaskVM.OnUnSelectedAll();
                EnableOrDisableNextButton();
            }
        }
    }
}
