/*
 * Shows the wizard's companies whose connection is online, lets the user choose which to monitor
 * and whether each is productive or testing, and writes those choices back into the company
 * configuration. The constructor and Refresh both run InitializeCompanyConfigViewMode. It refills
 * the Companies collection, subscribes to each company's monitored-change event and, on a first
 * run, pre-selects companies. Each monitored-flag change recomputes a tri-state select-all value
 * held in SelectedAllViewModel.Instance. OnMoveNext refuses to advance without a monitored
 * productive company, then copies the flags into the configuration fetched from the model.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The class for model of company config view.
    /// </summary>
    public class CompanyConfigViewModel : RSPData
    {
        /// <summary>
        /// Company configuration given at initialization; OnMoveNext replaces it with the one from
        /// ForceGetCompanyconfig before writing into it.
        /// </summary>
        private B1CompanyConfig config;

        /// <summary>
        /// Created once so that the collection view built in the constructor wraps this instance,
        /// which later refills clear and repopulate rather than replace.
        /// </summary>
        private ObservableCollection<B1InstanceCompanyEntity> companyEntities = new ObservableCollection<B1InstanceCompanyEntity>();

        private InitializationWizardViewModel viewModel;

        private ListCollectionView allInstanceCompaniesView;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyConfigViewModel"/> class.
        /// </summary>
        public CompanyConfigViewModel(InitializationWizardViewModel viewModel, IMessageService messageService)
        {
            // The view is created before initialization fills the list and stays current because
            // InitializeCompanyConfigViewMode only clears and adds to this same collection.
            AllB1InstanceCompaniesView = new ListCollectionView(Companies);
            this.viewModel = viewModel;
            InitializeCompanyConfigViewMode(viewModel.Model.CompanyConfig, viewModel.Model.GeneralConfig, messageService, viewModel.Model.Companies);
        }

        /// <summary>
        /// Reruns the initialization against the model's current data; the parameter is the wizard
        /// model, not the view model.
        /// </summary>
        public void Refresh(InitializationWizardModel viewModel, IMessageService messageService)
        {
            InitializeCompanyConfigViewMode(viewModel.CompanyConfig, viewModel.GeneralConfig, messageService, viewModel.Companies);
        }

        private void InitializeCompanyConfigViewMode(B1CompanyConfig companyConfig, GeneralConfig generalConfig, IMessageService messageService, ObservableCollection<B1InstanceCompanyEntity> companyList)
        {
            this.config = companyConfig;
            // A null list leaves the current companies and their settings untouched; only the
            // config and message service are replaced.
            if (companyList != null)
            {
                Companies.Clear();
                foreach (B1InstanceCompanyEntity company in companyList)
                {
                    // only add the one which bind to online connection.
                    B1ConnectionEntity b1Connection =  RSPAgentConsoleData.Instance.GetB1ConnectionEntityByConnectionId(company.B1ConnectionID);
                    // Companies with no connection entity, or whose connection is not reported
                    // online, are left out.
                    if ((b1Connection != null) && (b1Connection.serverStatus == RSPAgentServiceClient.ServerStatus.Online))
                    {
                        Companies.Add(company);
                    }
                }

                CalcSelectedAllValue();
                // Computed once before the loop, so flags set below for earlier companies do not
                // change the decision for later ones.
                bool anyMonitored = Companies.Any(o => o.IsMonitored && o.SystemType == SystemType.Productive);
                foreach (B1InstanceCompanyEntity company in this.Companies)
                {
                    company.ComanyMonitioredChanged += new ComanyMonitioredChangedHandler(company_OnMonitioredChanged);
                    // Defaults are only guessed before the general configuration is initialized
                    // and when no productive company is monitored yet; otherwise stored choices
                    // are kept.
                    if (!generalConfig.initialized)
                    {
                        if (!anyMonitored)
                        {
                            // Case-insensitive substring match on the database name: "SBO_Prod_DE"
                            // becomes Productive and "SBO_Demo" becomes Testing. Every company is
                            // then marked monitored.
                            if (company.DbName.IndexOf("PROD", StringComparison.InvariantCultureIgnoreCase) >= 0
                                || company.DbName.IndexOf("PRODUCTIVE", StringComparison.InvariantCultureIgnoreCase) >= 0)
                            {
                                company.SystemType = SystemType.Productive;
                            }
                            else
                            {
                                company.SystemType = SystemType.Testing;
                            }

                            company.IsMonitored = true;
                        }
                    }
                }
            }

            this.MessageService = messageService;
        }

        /// <summary>
        /// Gets or sets the B1InstanceCompanies which bind to B1 connections.
        /// </summary>
        public ObservableCollection<B1InstanceCompanyEntity> Companies
        {
            get
            {
                return companyEntities;
            }

            set
            {
                companyEntities = value;
                OnPropertyChanged("Companies");
                OnPropertyChanged("AllB1InstanceCompanies");
            }
        }

        public ListCollectionView AllB1InstanceCompaniesView
        {
            get
            {
                return allInstanceCompaniesView;
            }

            set
            {
                allInstanceCompaniesView = value;
                OnPropertyChanged("AllB1InstanceCompaniesView");
            }
        }

        /// <summary>
        /// Returns true for an empty list so a wizard with no online companies can still move on;
        /// otherwise at least one company must be both monitored and Productive.
        /// </summary>
        private bool Validate()
        {
            if (Companies == null || Companies.Count == 0)
            {
                return true;
            }

            bool hasProduction = false;
            foreach (B1InstanceCompanyEntity company in Companies)
            {
                if (company.IsMonitored && company.SystemType == SystemType.Productive)
                {
                    hasProduction = true;
                    break;
                }
            }

            return hasProduction;
        }

        /// <summary>
        /// Invoked by RSPWizard control when move to next item.
        /// </summary>
        /// <exception cref="RSPWizardNavigateFailedException">Navigate exception.</exception>
        public void OnMoveNext()
        {
            if (!Validate())
            {
                MessageService.ShowError(GeneralResources.Database_Error_NoProductive);
                throw new RSPWizardNavigateFailedException();
            }

            config = viewModel.Model.ForceGetCompanyconfig();
            ObservableCollection<CompanyEntity> companyEntities = config.companies;
            foreach (B1InstanceCompanyEntity company in this.Companies)
            {
                // Single throws if the fetched configuration holds no entry, or more than one,
                // with this ID, so each listed company must appear there exactly once.
                CompanyEntity entity = companyEntities.Single(o => o.id == company.ID);
                entity.IsMonitored = company.IsMonitored;
                entity.systemType = company.SystemType;
            }
        }

        public IMessageService MessageService { get; private set; }

        /// <summary>
        /// Data reload.
        /// </summary>
        public void DataReload()
        {
            OnPropertyChanged("Companies");
        }

        /// <summary>
        /// On selected all monitor checked.
        /// </summary>
        public void OnSelectedAll()
        {
            if (Companies != null)
            {
                // Each assignment fires the company's monitored-change event, which recomputes the
                // select-all state.
                foreach (B1InstanceCompanyEntity company in Companies.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    company.IsMonitored = true;
                }
            }
        }

        /// <summary>
        /// On unselected all monitor checked..
        /// </summary>
        public void OnUnSelectedAll()
        {
            if (Companies != null)
            {
                foreach (B1InstanceCompanyEntity company in Companies.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    company.IsMonitored = false;
                }
            }
        }

        /// <summary>
        /// The event arguments are ignored; the state is recomputed across all companies.
        /// </summary>
        private void company_OnMonitioredChanged(int id, int commonDBId, string b1CommonVersion, bool isMonitiored)
        {
            CalcSelectedAllValue();
        }

        private void CalcSelectedAllValue()
        {
            // Result over online companies: true if all are monitored, false if none are, null
            // otherwise. Three online companies with two monitored give null. With no online
            // companies the first All test succeeds, giving true.
            var instances = Companies.Where(it => it.ServerStatus == ServerStatus.Online);
            if (instances.All(it => it.IsMonitored))
            {
                SelectedAllViewModel.Instance.InitializationWizardDatabasesSelectedAll = true; // all 
            }
            else if (instances.All(it => !it.IsMonitored))
            {
                SelectedAllViewModel.Instance.InitializationWizardDatabasesSelectedAll = false; // none
            }
            else
            {
                SelectedAllViewModel.Instance.InitializationWizardDatabasesSelectedAll = null; // not all
            }
        }
    }
}
