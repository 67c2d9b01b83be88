/*
 * Backs the database-server configuration page. It holds the server, company, connection and SLD
 * configuration objects and exposes their fields as bindable properties that raise change
 * notifications, plus derived visibility flags for mandatory markers, HANA-only fields and SLD
 * controls. On construction it loads the monitorable companies from the shared console data into a
 * list view and keeps a three-state select-all flag that follows their monitoring flags. Compare
 * checks only the fields of the tab chosen by SelectConfig against another instance.
 * UpdateB1ConnectionConfigFromListCollectionView copies the monitoring choices from the list view
 * back into the connection and company configurations.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIDatabaseServerConfig : RSPData
    {
        private B1ServerConfig b1ServerConfig;
        private B1CompanyConfig companyConfig;
        private DbConnectionConfig dbConnectionConfig;
        private SLDConfig sldConfig;

        public B1ServerConfig B1ServerConfig
        {
            get => b1ServerConfig;
            set
            {
                b1ServerConfig = value;
                // Every page value reads through it, so all of them are announced.
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Unlike B1ServerConfig and DbConnectionConfig, replacing this object announces only
        /// itself, so bindings that read through it are not refreshed.
        /// </summary>
        public B1CompanyConfig CompanyConfig
        {
            get => companyConfig;
            set
            {
                companyConfig = value;
                OnPropertyChanged("CompanyConfig");
            }
        }

        public DbConnectionConfig DbConnectionConfig
        {
            get => dbConnectionConfig;
            set
            {
                dbConnectionConfig = value;
                // Every page value reads through it, so all of them are announced.
                OnPropertyChanged(string.Empty);
            }
        }

        public SLDConfig SLDConfig
        {
            get => sldConfig;
            set
            {
                sldConfig = value;
                OnPropertyChanged("SLDConfig");
            }
        }

        /// <summary>
        /// The three SLD control visibilities are normally switched together through
        /// SetSLDVisibility and start as Visible in the constructor.
        /// </summary>
        private Visibility
            _textBoxSLDUserNameVisibility,
            _textBoxSLDPasswordVisibility,
            _btnTestSLDConnectionVisibility;
        public Visibility TextBoxSLDUserNameVisibility
        {
            get => _textBoxSLDUserNameVisibility;
            set
            {
                _textBoxSLDUserNameVisibility = value;
                OnPropertyChanged("TextBoxSLDUserNameVisibility");
            }
        }
        public Visibility TextBoxSLDPasswordVisibility
        {
            get => _textBoxSLDPasswordVisibility;
            set
            {
                _textBoxSLDPasswordVisibility = value;
                OnPropertyChanged("TextBoxSLDPasswordVisibility");
            }
        }
        public Visibility ButtonTestConnectionVisibility
        {
            get => _btnTestSLDConnectionVisibility;
            set
            {
                _btnTestSLDConnectionVisibility = value;
                OnPropertyChanged("ButtonTestConnectionVisibility");
            }
        }

        /// <summary>
        /// Collapsed is used rather than Hidden, so the hidden SLD controls also give up their
        /// layout space.
        /// </summary>
        public void SetSLDVisibility(bool isVisible)
        {
            TextBoxSLDUserNameVisibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            TextBoxSLDPasswordVisibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            ButtonTestConnectionVisibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Reports true only when all three controls are Visible, so a mixed state, such as a
        /// visible user name with a collapsed password box, reads as false.
        /// </summary>
        public bool GetSLDVisibility()
        {
            bool isVisible = false;

            if
            (
                TextBoxSLDUserNameVisibility == Visibility.Visible
                && TextBoxSLDPasswordVisibility == Visibility.Visible
                && ButtonTestConnectionVisibility == Visibility.Visible
            )
            {
                isVisible = true;
            }

            return isVisible;
        }

        private ObservableCollection<string> databaseServerTypes = new ObservableCollection<string>();

        public ObservableCollection<string> DatabaseServerTypes
        {
            get => databaseServerTypes;
            set
            {
                databaseServerTypes = value;
                OnPropertyChanged("DatabaseServerTypes");
            }
        }

        /// <summary>
        /// The getter maps the stored server type to its display text, so DbConnectionConfig must
        /// be set before the page reads this value.
        /// </summary>
        public string SelectedDatabaseServerType
        {
            get => ComboBoxUtility.DatabaseTypes[DbConnectionConfig.type];
            set
            {
                // The display text is matched back to its key; if no entry matches, the stored
                // type stays unchanged but the notifications below are still raised.
                foreach (var dbServerType in ComboBoxUtility.DatabaseTypes)
                {
                    if (dbServerType.Value == value)
                    {
                        DbConnectionConfig.type = dbServerType.Key;
                        break;
                    }
                }
                OnPropertyChanged("SelectedDatabaseServerType");
                // HanaVisibility is derived from the selected type, so it is announced here for
                // the HANA fields to show or hide.
                OnPropertyChanged("HanaVisibility");
            }
        }

        public bool UseTrustedConn
        {
            get => DbConnectionConfig.useTrustedConnection;
            set
            {
                DbConnectionConfig.useTrustedConnection = value;
                // UseSqlAuth and TCMandatoryVisibility are computed from the trusted-connection
                // flag and have no setters of their own, so this setter announces them too.
                OnPropertyChanged("UseTrustedConn");
                OnPropertyChanged("UseSqlAuth");
                OnPropertyChanged("TCMandatoryVisibility");
            }
        }

        public bool UseSqlAuth
        {
            // SQL credentials apply unless the server is MSSQL with a trusted connection, so a
            // HANA server with useTrustedConnection true still gives true.
            get => (DbConnectionConfig.type != DbServerType.MSSQL || !DbConnectionConfig.useTrustedConnection);
        }

        public bool UseHanaSsl
        {
            get => DbConnectionConfig.tlsEnabled;
            set
            {
                DbConnectionConfig.tlsEnabled = value;
                OnPropertyChanged("UseHanaSsl");
            }
        }

        private bool overrideHostname = false;

        public bool OverrideHostname
        {
            get => overrideHostname;
            set
            {
                overrideHostname = value;
                OnPropertyChanged("OverrideHostname");
            }
        }

        private bool useKeyStoreAsTrustore = false;

        public bool UseKeyStoreAsTrustore
        {
            get => useKeyStoreAsTrustore;
            set
            {
                useKeyStoreAsTrustore = value;
                OnPropertyChanged("UseKeyStoreAsTrustore");
            }
        }

        private bool usePrivateKey = false;

        public bool UsePrivateKey
        {
            get => usePrivateKey;
            set
            {
                usePrivateKey = value;
                OnPropertyChanged("UsePrivateKey");
            }
        }

        private bool sldContainsTlsConnection = false;

        public bool SldContainsTlsConnection
        {
            get => sldContainsTlsConnection;
            set
            {
                sldContainsTlsConnection = value;
                OnPropertyChanged("SldContainsTlsConnection");
            }
        }

        public bool UseLicenseFile
        {
            // The license-file option is the inverse of the stored custom-system-ID flag. Setting
            // it to true stores false and flips the two mandatory markers below.
            get => !B1ServerConfig.useCustomSystemID;
            set
            {
                B1ServerConfig.useCustomSystemID = !value;
                OnPropertyChanged("UseLicenseFile");
                OnPropertyChanged("LFMandatoryVisibility");
                OnPropertyChanged("CLMandatoryVisibility");
            }
        }

        private int selectedConfig;

        /// <summary>
        /// Holds the index of the selected configuration tab, which Compare casts to
        /// UIDBConfigTabIndex to decide which fields to compare.
        /// </summary>
        public int SelectConfig
        {
            get => selectedConfig;
            set
            {
                selectedConfig = value;
                OnPropertyChanged("SelectConfig");
            }
        }

        private string hostname;

        public string Hostname
        {
            get => hostname;
            set
            {
                hostname = value;
                OnPropertyChanged("Hostname");
            }
        }

        private string tenant;

        public string Tenant
        {
            get => tenant;
            set
            {
                tenant = value;
                OnPropertyChanged("Tenant");
            }
        }

        private string instance;

        public string Instance
        {
            get => instance;
            set
            {
                instance = value;
                OnPropertyChanged("Instance");
            }
        }

        public Visibility TCMandatoryVisibility
        {
            get
            {
                // Hidden, rather than Collapsed, keeps the marker's space so the layout does not
                // shift when the trusted connection is toggled.
                if (!UseTrustedConn)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }

        public Visibility LFMandatoryVisibility
        {
            get
            {
                // LFMandatoryVisibility and CLMandatoryVisibility are always opposite, so exactly
                // one of the two mandatory markers is visible.
                if (!UseLicenseFile)
                    return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        public Visibility CLMandatoryVisibility
        {
            get
            {
                if (!UseLicenseFile)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Show HANA extra fields like HANA Instance and Tenant
        /// </summary>
        public Visibility HanaVisibility
        {
            get
            {
                // The comparison uses display texts, so it relies on the same
                // ComboBoxUtility.DatabaseTypes lookup as the SelectedDatabaseServerType getter.
                if (SelectedDatabaseServerType != ComboBoxUtility.DatabaseTypes[DbServerType.HANA])
                    return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Readonly, yet it can still be assigned in the constructor, which attaches
        /// RefreshCompanies to it.
        /// </summary>
        public readonly RefreshDataHandler RefreshAllCompanies;

        /// <summary>
        /// Initialize database server UI
        /// </summary>
        public UIDatabaseServerConfig()
        {
            // Invoking the handler immediately fills the company list and SelectedAll from the
            // shared console data before the page binds to them.
            RefreshAllCompanies += RefreshCompanies;
            RefreshAllCompanies?.Invoke();

            foreach (string dbServerType in ComboBoxUtility.DatabaseTypes.Values)
                DatabaseServerTypes.Add(dbServerType);

            TextBoxSLDUserNameVisibility = Visibility.Visible;
            TextBoxSLDPasswordVisibility = Visibility.Visible;
            ButtonTestConnectionVisibility = Visibility.Visible;
        }

        public bool Compare(object obj)
        {
            // Returns false for any object that is not a UIDatabaseServerConfig. For a matching
            // object, fields belonging to tabs other than the selected one are ignored.
            if (obj is UIDatabaseServerConfig uIDatabaseServerConfig)
            {
                bool result = true;
                UIDBConfigTabIndex tabIndex = (UIDBConfigTabIndex)SelectConfig;
                switch (tabIndex)
                {
                    case UIDBConfigTabIndex.SystemIdentification:
                        // The &= chain keeps result true only if every listed field is equal; on
                        // the first mismatch it turns false and stays false.
                        result &= B1ServerConfig.useCustomSystemID == uIDatabaseServerConfig.B1ServerConfig.useCustomSystemID;
                        result &= B1ServerConfig.systemNumber == uIDatabaseServerConfig.B1ServerConfig.systemNumber;
                        result &= B1ServerConfig.hardwareKey == uIDatabaseServerConfig.B1ServerConfig.hardwareKey;
                        result &= B1ServerConfig.installationNumber == uIDatabaseServerConfig.B1ServerConfig.installationNumber;
                        result &= B1ServerConfig.licenseFilePath == uIDatabaseServerConfig.B1ServerConfig.licenseFilePath;
                        break;
                    case UIDBConfigTabIndex.SLDServer:
                        result &= SLDConfig.sldEnable == uIDatabaseServerConfig.SLDConfig.sldEnable;
                        result &= SLDConfig.address == uIDatabaseServerConfig.SLDConfig.address;
                        result &= SLDConfig.userName == uIDatabaseServerConfig.SLDConfig.userName;
                        result &= SLDConfig.password == uIDatabaseServerConfig.SLDConfig.password;
                        result &= SLDConfig.publicAccessAddress == uIDatabaseServerConfig.SLDConfig.publicAccessAddress;
                        break;
                    case UIDBConfigTabIndex.Server:
                        result &= DbConnectionConfig.useTrustedConnection == uIDatabaseServerConfig.DbConnectionConfig.useTrustedConnection;
                        result &= DbConnectionConfig.type == uIDatabaseServerConfig.DbConnectionConfig.type;
                        result &= DbConnectionConfig.userName == uIDatabaseServerConfig.DbConnectionConfig.userName;
                        result &= DbConnectionConfig.server == uIDatabaseServerConfig.DbConnectionConfig.server;
                        result &= DbConnectionConfig.password == uIDatabaseServerConfig.DbConnectionConfig.password;
                        result &= DbConnectionConfig.hanaInstance == uIDatabaseServerConfig.DbConnectionConfig.hanaInstance;
                        result &= DbConnectionConfig.tenant == uIDatabaseServerConfig.DbConnectionConfig.tenant;
                        break;
                    case UIDBConfigTabIndex.SelectedCompany:
                        // Having no company list counts as unchanged.
                        if (AllB1InstanceCompanies == null || AllB1InstanceCompanies.SourceCollection == null)
                        {
                            return true;
                        }
                        // If the list view wraps anything other than a
                        // List<B1InstanceCompanyEntity>, the cast yields null, the loop is skipped
                        // and the result stays true.
                        List<B1InstanceCompanyEntity> sources = AllB1InstanceCompanies.SourceCollection as List<B1InstanceCompanyEntity>;
                        // The other instance is read from its stored connection configuration and
                        // not from its list view, so this view is compared against the saved
                        // flags.
                        List<CompanyEntity> targets = uIDatabaseServerConfig.B1ConnectionConfig.connections
                            .SelectMany(conn => conn.b1Instances)
                            .SelectMany(comm => comm.b1Commpanies)
                            .ToList();

                        if (sources != null)
                        {
                            foreach (var item in sources)
                            {
                                bool checkProceSeccess = false;
                                // Each listed company must exist in the other configuration with
                                // the same monitoring flag. A missing id or a different
                                // IsMonitored value returns false at once.
                                CompanyEntity target = targets.FirstOrDefault(c => c.id == item.ID);
                                if (target != null)
                                {
                                    if (item.IsMonitored != target.IsMonitored)
                                    {
                                        return false;
                                    }
                                    checkProceSeccess = true;
                                }

                                if (!checkProceSeccess)
                                {
                                    return false;
                                }
                            }
                        }
                        break;
                    // Tab indexes without a case compare as equal.
                    default:
                        break;
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Occurs when a company is monitored/unmonitored
        /// </summary>
        private void b1InstanceCompanyEntity_ComanyMonitioredChanged(int id, int commonDBId, string b1CommonVersion, bool isMonitiored)
        {
            // The event arguments are not used; any monitoring change simply recomputes the
            // select-all state.
            CalcSelectedAll();
        }        

        /// <summary>
        /// Only online companies count. With three online companies and two of them monitored,
        /// neither branch matches and SelectedAll becomes null.
        /// </summary>
        private void CalcSelectedAll()
        {
            if (companyEntities != null)
            {
                var list = companyEntities.Where(it => it.ServerStatus == ServerStatus.Online);

                // With no online companies, All returns true on an empty sequence, so SelectedAll
                // becomes true. When companyEntities is null, SelectedAll keeps its previous
                // value.
                if (list.All(it => it.IsMonitored))
                {
                    SelectedAll = true;
                    return;
                }
                else if (list.All(it => !it.IsMonitored))
                {
                    SelectedAll = false;
                    return;
                }

                SelectedAll = null;
            }
        }

        private bool? selectedAll;
        /// <summary>
        /// Nullable so a check box can show the indeterminate state when the online companies are
        /// partly monitored.
        /// </summary>
        public bool? SelectedAll
        {
            get { return selectedAll; }
            set
            {
                selectedAll = value;
                OnPropertyChanged("SelectedAll");
            }
        }

        /// <summary>
        /// Select all companies to monitor
        /// </summary>
        public void OnSelectedAll()
        {
            if (companyEntities != null)
            {
                // Offline companies keep their current monitoring flag.
                foreach (var item in companyEntities.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = true;
                }
            }
        }

        /// <summary>
        /// Unselect all companies to monitor
        /// </summary>
        public void OnUnSelectedAll()
        {
            if (companyEntities != null)
            {
                foreach (var item in companyEntities.Where(it => it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = false;
                }
            }
        }

        /// <summary>
        /// The same entity objects are wrapped by AllB1InstanceCompanies and subscribed to in
        /// RefreshCompanies, so flag changes made in the list reach CalcSelectedAll.
        /// </summary>
        private ObservableCollection<B1InstanceCompanyEntity> companyEntities;

        private B1ConnectionConfig connectionConfig;

        public B1ConnectionConfig B1ConnectionConfig
        {
            get => connectionConfig;
            set
            {
                connectionConfig = value;
                OnPropertyChanged("B1ConnectionConfig");
            }
        }

        private ListCollectionView allInstanceCompanies;

        public ListCollectionView AllB1InstanceCompanies
        {
            get => allInstanceCompanies;
            set
            {
                allInstanceCompanies = value;
                OnPropertyChanged("AllB1InstanceCompanies");
            }
        }

        public ListCollectionView DetectB1InstanceCompanies
        {
            // A new list view is built from DetectB1Connection on every read, so the result
            // reflects the connection current at that moment.
            get
            {
                var entities = ExchangeToB1InstanceCompanyEntity(new List<B1ConnectionEntity>() { DetectB1Connection });

                if (entities != null)
                    return new ListCollectionView(entities);

                return null;
            }
            set
            {
                // The assigned value is discarded; setting this only asks bindings to read the
                // getter again.
                OnPropertyChanged("DetectB1InstanceCompanies");
            }
        }

        private B1ConnectionEntity b1Connection;

        public B1ConnectionEntity DetectB1Connection
        {
            get => b1Connection;
            set
            {
                // Assigning a connection also announces DetectB1InstanceCompanies, so its bound
                // list is rebuilt.
                b1Connection = value;
                OnPropertyChanged("DetectB1Connection");
                OnPropertyChanged("DetectB1InstanceCompanies");
            }
        }

        /// <summary>
        /// Requires AllB1InstanceCompanies, B1ConnectionConfig and CompanyConfig to be set.
        /// Entities whose id is found in neither configuration are skipped.
        /// </summary>
        public void UpdateB1ConnectionConfigFromListCollectionView()
        {
            List<B1InstanceCompanyEntity> entities = (AllB1InstanceCompanies.SourceCollection as List<B1InstanceCompanyEntity>);

            List<CompanyEntity> companies = B1ConnectionConfig.connections
                .SelectMany(conn => conn.b1Instances)
                .SelectMany(comm => comm.b1Commpanies)
                .ToList();

            if (entities != null)
            {
                foreach (var company in entities)
                {
                    // SingleOrDefault throws if an id occurs more than once in either
                    // configuration.
                    CompanyEntity db = companies.SingleOrDefault(c => c.id == company.ID);
                    CompanyEntity co = CompanyConfig.companies.SingleOrDefault(o => o.id == company.ID);

                    if (db != null)
                    {
                        db.IsMonitored = company.IsMonitored;
                    }

                    if (co != null)
                    {
                        co.IsMonitored = company.IsMonitored;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the shared connection entities, recomputes SelectedAll, and then subscribes to
        /// each company's monitoring-change event so that later changes keep SelectedAll current.
        /// </summary>
        public void RefreshCompanies()
        {
            companyEntities = ExchangeToB1InstanceCompanyEntity(RSPAgentConsoleData.Instance.B1ConnectionEntities);

            CalcSelectedAll();

            if (companyEntities != null)
            {
                foreach (var item in companyEntities)
                {
                    item.ComanyMonitioredChanged += b1InstanceCompanyEntity_ComanyMonitioredChanged;
                }
                // Wrapping a List copy matters, because Compare and
                // UpdateB1ConnectionConfigFromListCollectionView cast SourceCollection to
                // List<B1InstanceCompanyEntity> and would get null for the observable collection
                // itself.
                AllB1InstanceCompanies = new ListCollectionView(companyEntities.ToList());
            }
        }
    }
}
