using System;
using System.ServiceModel;
using System.Windows.Input;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels.BackupManagerViewModel
{
    /// <summary>
    /// One backup kind of a database (full/schema or instance backup): whether it runs, and when.
    /// Switching it on raises <see cref="EnableBackupDatabase"/>.
    /// </summary>
    public class UIBackupStrategyItem : RSPData
    {
        /// <summary>
        /// The flag lives on the edited copy. The item keeps accessors rather than a value, so it
        /// always reads the current copy.
        /// </summary>
        private readonly Func<bool> getEnabled;
        private readonly Action<bool> setEnabled;
        private string backupDisplayName;

        public UIBackupStrategyItem(Func<bool> getEnabled, Action<bool> setEnabled)
        {
            this.getEnabled = getEnabled;
            this.setEnabled = setEnabled;
        }

        public event EnableBackupDatabase EnableBackupDatabase;

        public event DisableBackupDatabase DisableBackupDatabase;

        public string BackupDisplayName
        {
            get { return backupDisplayName; }
            set
            {
                backupDisplayName = value;
                OnPropertyChanged("BackupDisplayName");
            }
        }

        public bool EnableBackup
        {
            get { return getEnabled(); }
            set
            {
                // Setting the same value raises neither the notification nor an event.
                if (getEnabled() == value)
                {
                    return;
                }
                setEnabled(value);
                OnPropertyChanged("EnableBackup");
                // The notification goes first, so event handlers see the new value.
                if (value)
                {
                    EnableBackupDatabase?.Invoke();
                }
                else
                {
                    DisableBackupDatabase?.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// The backup strategy dialogs of one database, schema or instance: an editable copy of its
    /// backup settings, saved through IBackupRestoreService by the entity's kind.
    /// </summary>
    public class UISettingStrategyBackupDatabaseItem : RSPData
    {
        private DBBackupEntity original;

        public UISettingStrategyBackupDatabaseItem(DBBackupEntity dbBackupEntity)
        {
            // The baseline for CanSave. Edits go only to the copy below.
            original = dbBackupEntity;
            DbBackupEntity = (DBBackupEntity)MemoryCloneUtility.MemoryClone(dbBackupEntity);
            FullBackupStrategy = new UIBackupStrategyItem(() => DbBackupEntity.fullBackupEnable, v => DbBackupEntity.fullBackupEnable = v);
            InstanceBackupStrategy = new UIBackupStrategyItem(() => DbBackupEntity.instanceBackupEnable, v => DbBackupEntity.instanceBackupEnable = v);
            // Save and Apply run the same action. Both are enabled only while the copy differs
            // from the baseline.
            SaveCommand = new RelayCommand(p => Save(p), p => CanSave(p));
            ApplyCommand = new RelayCommand(p => Save(p), p => CanSave(p));
        }

        public DBBackupEntity DbBackupEntity { get; private set; }

        public UIBackupStrategyItem FullBackupStrategy { get; private set; }

        public UIBackupStrategyItem InstanceBackupStrategy { get; private set; }

        public KillOtherSessions KillOtherSessions
        {
            get { return DbBackupEntity.killOtherSessions; }
            set
            {
                DbBackupEntity.killOtherSessions = value;
                OnPropertyChanged("KillOtherSessions");
            }
        }

        public ICommand SaveCommand { get; private set; }

        public ICommand ApplyCommand { get; private set; }

        /// <summary>
        /// True when the copy differs from the settings last saved.
        /// </summary>
        public bool CanSave(object parameter)
        {
            // The runtime type is passed as a known type so derived entities serialize. Comparing
            // the Base64 output compares every data member. This runs on each CanExecute query.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(DBBackupEntity), new[] { DbBackupEntity.GetType() });
            return Serialize(serializer, original) != Serialize(serializer, DbBackupEntity);
        }

        private static string Serialize(System.Runtime.Serialization.DataContractSerializer serializer, object value)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, value);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public void Save(object parameter)
        {
            try
            {
                // The channel is disposed once the update call is done.
                using (IBackupRestoreServiceChannel service = AgentConsoleController.Instance.BackupRestoreService)
                {
                    bool saved;
                    if (DbBackupEntity is CompanyEntity company)
                    {
                        saved = service.UpdateCompanyDBBackupStrategy(company);
                    }
                    else if (DbBackupEntity is B1CommonDBEntity common)
                    {
                        saved = service.UpdateCommonDBBackupStrategy(common);
                    }
                    else if (DbBackupEntity is RSPInfoEntity rspInfo)
                    {
                        saved = service.UpdateRSPDBBackupStrategy(rspInfo);
                    }
                    else if (DbBackupEntity is B1ConnectionEntity connection)
                    {
                        // For a server, both the instance and the connection strategy are written.
                        // If the first returns false, the second is not called.
                        saved = service.UpdateInstanceBackupStrategy(connection) && service.UpdateConnectionBackupStrategy(connection);
                    }
                    else
                    {
                        // For any other kind nothing is sent and the baseline stays, so the
                        // commands remain enabled.
                        saved = false;
                    }

                    if (saved)
                    {
                        // The baseline is a copy, not the edited object, so later edits still
                        // register as changes.
                        original = (DBBackupEntity)MemoryCloneUtility.MemoryClone(DbBackupEntity);
                        RSPAgentConsoleData.Instance.RefreshData();
                    }
                }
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
