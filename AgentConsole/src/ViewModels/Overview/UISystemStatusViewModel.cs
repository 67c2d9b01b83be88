using System.Collections.ObjectModel;
using System.Linq;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.ViewModels.Overview
{
    /// <summary>
    /// One overview row per monitored company: its last system status report and how many
    /// corruptions wait for correction.
    /// </summary>
    public class UIViewSystemStatusItem : RSPBasicViewModel
    {
        public UIViewSystemStatusItem(B1InstanceCompanyEntity entity)
        {
            this.Entity = entity;
        }

        public B1InstanceCompanyEntity Entity { get; private set; }

        /// <summary>
        /// The number of open corruption flags, as text (the overview shows it as a link).
        /// </summary>
        public string Correction
        {
            get { return (Entity.CorruptionFlags == null ? 0 : Entity.CorruptionFlags.Count).ToString(); }
        }
    }

    /// <summary>
    /// The overview's system status list, rebuilt from the console data on every refresh.
    /// </summary>
    public class UISystemStatusViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static UISystemStatusViewModel instance;

        public static UISystemStatusViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new UISystemStatusViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        public ObservableCollection<UIViewSystemStatusItem> SystemStatusItems { get; } = new ObservableCollection<UIViewSystemStatusItem>();

        public void RefreshSystemStatus()
        {
            SystemStatusItems.Clear();
            foreach (B1InstanceCompanyEntity company in RSPData.ExchangeToB1InstanceCompanyEntity(RSPAgentConsoleData.Instance.B1ConnectionEntities).Where(it => it.IsMonitored))
            {
                SystemStatusItems.Add(new UIViewSystemStatusItem(company));
            }
            OnPropertyChanged("SystemStatusItems");
        }
    }
}
