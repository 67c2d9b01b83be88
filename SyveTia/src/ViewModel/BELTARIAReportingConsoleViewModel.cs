/*
 * Holds the one piece of UI state the service shares with the tray window: whether Start should be
 * offered. This lazily created instance is written by ReportingServiceController.Start and Stop
 * and observed by the window through PropertyChanged.
 */
using BELTARIA.Agent.Console.Globalization;
using System.ComponentModel;

namespace SyveTia.ViewModel
{
    public class BELTARIAReportingConsoleViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private static BELTARIAReportingConsoleViewModel instance;
        private static readonly object lockFlag = new object();
        public static BELTARIAReportingConsoleViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        instance = new BELTARIAReportingConsoleViewModel();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Starts true, so Start stays offered until a successful Start clears it.
        /// </summary>
        private bool enableStartService = true;
        public bool EnableStartService
        {
            set
            {
                enableStartService = value;
                // Raised on every set, even when the value is unchanged, so listeners reapply menu
                // state each time.
                OnPropertyChanged("EnableStartService");
            }
            get
            {
                return enableStartService;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copying the delegate to a local variable keeps a handler removed on another thread,
            // between the check and the call, from causing a null invocation.
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
                temp(this, new PropertyChangedEventArgs(info));
        }
    }

}
