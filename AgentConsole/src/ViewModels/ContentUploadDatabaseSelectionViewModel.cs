using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Chooses the company databases a content upload request sends: every company database the
    /// agent knows, those already named by the request checked.
    /// </summary>
    public class ContentUploadDatabaseSelectionViewModel : RSPBasicViewModel
    {
        private readonly CurUploadRequestEntity request;

        public ContentUploadDatabaseSelectionViewModel(CurUploadRequestEntity request)
        {
            this.request = request;
            // A request without a name list starts with nothing checked.
            var chosen = request.databaseUploadInformation != null && request.databaseUploadInformation.databaseNameList != null
                ? request.databaseUploadInformation.databaseNameList
                : new ObservableCollection<string>();
            foreach (CompanyEntity company in RSPAgentConsoleData.Instance.CompanyEntities)
            {
                B1ConnectionEntity connection = RSPAgentConsoleData.Instance.GetB1ConnectionEntity(company);
                // Rows are grouped by the server's full name. The group is empty when the company
                // has no connection.
                string group = connection == null ? string.Empty : AgentStringHelper.GetServerFullName(connection.WholeDbServer);
                // Matched by dbName with default string equality, so the match is case-sensitive.
                Databases.Add(new UICURSelectedDatabaseItem(company, group) { IsSelected = chosen.Contains(company.dbName) });
            }
        }

        public ObservableCollection<UICURSelectedDatabaseItem> Databases { get; } = new ObservableCollection<UICURSelectedDatabaseItem>();

        public void SelectedAll()
        {
            foreach (UICURSelectedDatabaseItem item in Databases)
            {
                item.IsSelected = true;
            }
        }

        public void UnSelectedAll()
        {
            foreach (UICURSelectedDatabaseItem item in Databases)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Writes the checked database names into the request and saves it on the agent.
        /// </summary>
        public void Save()
        {
            if (request.databaseUploadInformation == null)
            {
                // Created so the name list can be set on a first save.
                request.databaseUploadInformation = new CurDbUploadInformation();
            }
            // Replaces the list rather than merging it. It is written before the service call, so
            // the request keeps it even if saving fails.
            request.databaseUploadInformation.databaseNameList = new ObservableCollection<string>(Databases.Where(d => d.IsSelected).Select(d => d.DatabaseName));
            try
            {
                AgentConsoleController.Instance.ContentUploadService.SaveRequest(request);
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
