/*
 * RSPData is a serializable base class that raises PropertyChanged notifications. It also provides
 * a static helper that flattens the connection, instance and company hierarchy into one
 * B1InstanceCompanyEntity row per company. Each row copies fields from its connection, its
 * instance and the company itself.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.Models
{
    [System.Serializable]
    public class RSPData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string info)
        {
            // Copying the handler to a local first means an unsubscription between the null check
            // and the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Rows follow list order: connection, then instance, then company. Null connections and
        /// null instance or company lists are skipped. For example, two connections, each with one
        /// instance holding 3 and 0 companies, give 3 rows.
        /// </summary>
        public static ObservableCollection<B1InstanceCompanyEntity> ExchangeToB1InstanceCompanyEntity(System.Collections.Generic.IList<B1ConnectionEntity> connections)
        {
            var result = new ObservableCollection<B1InstanceCompanyEntity>();
            if (connections == null || connections.Count == 0)
            {
                return result;
            }

            foreach (var conn in connections)
            {
                if (conn != null && conn.b1Instances != null)
                {
                    foreach (var instance in conn.b1Instances)
                    {
                        if (instance.b1Commpanies == null)
                        {
                            continue;
                        }

                        foreach (var company in instance.b1Commpanies)
                        {
                            B1InstanceCompanyEntity entity = new B1InstanceCompanyEntity();
                            // Both CommonInstanceCurrentVersion and CommonVersion are set from
                            // instance.currentVersion.
                            entity.CommonInstanceCurrentVersion = instance.currentVersion;

                            entity.Address = conn.address;
                            entity.InstanceName = conn.instanceName;
                            entity.DbServerType = conn.dbServerType;
                            entity.Trusted = conn.trusted;
                            entity.UserName = conn.userName;
                            entity.Password = conn.password;
                            entity.B1ConnectionID = conn.id;

                            entity.B1InstanceID = instance.id;
                            entity.InstanceName = conn.instanceName;
                            entity.CommonDBName = instance.commonDBName;
                            entity.CommonVersion = instance.currentVersion;

                            entity.ID = company.id;
                            entity.ServerStatus = conn.serverStatus;

                            entity.IsMonitored = company.IsMonitored;
                            entity.CompanyName = company.name;
                            entity.DbName = company.dbName;
                            entity.Version = company.version;
                            entity.DisplaySystemNumberString = company.DisplaySystemNumberString;
                            entity.DisplayInstallationNumberString = company.DisplayInstallationNumberString;

                            entity.Rating = company.rating;
                            entity.RatingEntities = company.ratingEntities;

                            entity.LastSystemStatusReport = company.lastSystemStatusReport;
                            // The flags are copied into a new list, so adding or removing flags on
                            // the row leaves the company's own list unchanged.
                            entity.CorruptionFlags = new System.Collections.Generic.List<CorruptionFlagEntity>(company.corruptionFlags);
                            entity.SystemNumber = company.systemNumber;
                            entity.InstallationNumber = company.installationNumber;
                            entity.UseSpecificSystemID = company.useSpecificSystemID;
                            entity.SystemType = company.systemType;
                            entity.IsFromC3 = conn.isFromC3;
                            entity.IsFromOP = conn.isFromOP;
                            entity.Tenant = conn.tenant;
                            result.Add(entity);
                        }
                    }
                }
            }

            return result;
        }
    }
}
