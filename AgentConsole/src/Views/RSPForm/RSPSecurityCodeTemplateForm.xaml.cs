/*
 * Builds the text of a security code request for one task, based on a company the user picks. The
 * combo is filled with company names from the configuration, and changing the selection calls
 * GenerateCode. GenerateCode finds the company by name, then finds its corruption flag whose
 * healing task GUID matches the task. It takes the system and installation numbers either from the
 * company or, through the general service, at agent level. It then fills the localized template.
 * Selecting the first company when the form opens gives the text an initial company.
 */
using System;
using System.Windows;

using System.Windows.Controls;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.ServiceModel;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPSecurityCodeTemplateForm.xaml
    /// </summary>
    public partial class RSPSecurityCodeTemplateForm : FixedWindow
    {
        /// <summary>
        /// GenerateCode reads this task's guid, name and version.
        /// </summary>
        TaskEntity taskEntity;
        public RSPSecurityCodeTemplateForm(TaskEntity task)
        {
            InitializeComponent();
            this.taskEntity = task;
            this.Initial(task);
        }

        private void Initial(TaskEntity task)
        {
            // Names are added in configuration order; if two companies share a name, the lookup in
            // GenerateCode only ever finds the first.
            foreach (CompanyEntity company in RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.CompanyConfig.companies)
            {
                this.comboxCompanies.Items.Add(company.name);
            }

            if ((this.comboxCompanies.Items != null) && (this.comboxCompanies.Items.Count > 0))
            {
                this.comboxCompanies.SelectedIndex = 0;
            }
        }

        private void GenerateCode()
        {
            // With no companies or no selection, the existing text is left unchanged.
            if ((this.comboxCompanies.Items == null) || (this.comboxCompanies.Items.Count == 0) || (this.comboxCompanies.SelectedIndex < 0))
            {
                return;
            }

            string selectedCompany = this.comboxCompanies.SelectedItem as string;
            CompanyEntity selCompany = null;

            foreach (CompanyEntity company in RSPConfigurationViewModel.Instance.RSPDatabaseConfiguration.CompanyConfig.companies)
            {
                if (company.name == selectedCompany)
                {
                    selCompany = company;
                    break;
                }
            }

            if (selCompany != null)
            {
                CorruptionFlagEntity tempCorFlag = null;
                // Only the first flag whose healingTaskGUID equals the task's guid is used.
                foreach (CorruptionFlagEntity cor in selCompany.corruptionFlags)
                {
                    if(cor.healingTaskGUID == taskEntity.guid)
                    {
                        tempCorFlag = cor;
                        break;
                    }

                }

                if (tempCorFlag == null)
                {
                    // With no matching flag, an error naming the task and the company database
                    // replaces the request text.
                    this.txtCodePromption.Text = string.Format(GeneralResources.SecReq_Error_NoCorruption, taskEntity.name, selCompany.dbName);
                    return;
                }                

                string systemNumber;
                string installationNumber;
                // Companies set to use their own system ID supply both numbers themselves; the
                // rest use the agent-level values from the service.
                if(selCompany.useSpecificSystemID == true)
                {
                    systemNumber = selCompany.systemNumber;
                    installationNumber = selCompany.installationNumber;
                }
                else
                {
                    // Both numbers come from one channel; a failure shows an error and returns,
                    // leaving the previous text in place, and the channel is disposed in finally.
                    IGeneralSerivceChannel proxy = null;
                    try
                    {
                        proxy = AgentConsoleController.Instance.GeneralService;
                        systemNumber = proxy.GetAgentLevelSystemNumber();
                        installationNumber = proxy.GetAgentLevelInstallationNumber();
                    }
                    catch (System.ServiceModel.FaultException<RSPFault> excep)
                    {
                        UIExceptionHandler.HandleRSPServiceFaultException(excep);
                        return;
                    }
                    catch (Exception ex)
                    {
                        UIExceptionHandler.HandleUIException(ex);
                        return;
                    }
                    finally
                    {
                        if (proxy != null)
                        {
                            proxy.Dispose();
                        }
                    }
                }
                // The template receives, in order as placeholders 0 to 6, the task name, guid and
                // version, the company database name, the system number, the installation number
                // and the flag's issue time as a high-precision string.
                this.txtCodePromption.Text = string.Format(ResourceHelper.Instance.FormatResourceString(GeneralResources.SecReq_Text_Template), taskEntity.name, taskEntity.guid, taskEntity.version, selCompany.dbName, systemNumber, installationNumber, DateUtility.ToHighPrecisionString(tempCorFlag.issueDateTime));
            }
        }
         /// <summary>
         /// Runs again on every selection change, so the text always matches the company currently
         /// selected.
         /// </summary>
         private void comboxCompanies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.GenerateCode();
        }

        /// <summary>
        /// The form only closes; nothing is saved or returned.
        /// </summary>
        private void Button_Click_OK(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
