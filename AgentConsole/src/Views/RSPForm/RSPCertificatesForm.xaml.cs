/*
 * Lists the certificates known to the certificate service and lets the user view or install them.
 * On load, the window creates a CertificateViewModel, which fetches the certificates and wraps
 * each one in a UICertificateItem holding an X509Certificate2 built from the returned data. The
 * install command installs by id and then refreshes, which replaces the whole collection. The view
 * command opens the system viewer for a row. Load and refresh failures are swallowed, so the
 * window may open with a partial list or none.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Console.Models;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using BELTARIA.Agent.Console.ViewModels.Commands;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPCertificatesForm.xaml
    /// </summary>
    public partial class RSPCertificatesForm : FixedWindow
    {
        private CertificateViewModel viewModel;
        public RSPCertificatesForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Exceptions are swallowed so the window still opens; if one is thrown before DataContext
        /// is assigned, the window binds to nothing.
        /// </summary>
        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            using (ICertificateServiceChannel proxy = AgentConsoleController.Instance.CertificateService)
            {
                try
                {
                    viewModel = new CertificateViewModel();
                    viewModel.RefreshCertificates();
                    this.DataContext = viewModel;
                }
                catch (Exception)
                {
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }

    /// <summary>
    /// Exposes the certificate list, the selected row and the view and install commands for the
    /// window's bindings.
    /// </summary>
    public class CertificateViewModel : RSPData
    {
        private UICertificateItem selectedCertificate;

        public CertificateViewModel()
        {
            this.ViewCertificateCommand = new ViewCertificateCommand();
            this.InstallCertificateCommand = new RelayCommand(this.Install, this.CanInstall);
        }

        /// <summary>
        /// Stays null until the first refresh, and each refresh replaces the collection instead of
        /// changing its items.
        /// </summary>
        public ObservableCollection<UICertificateItem> Certificates { get; set; }

        public void RefreshCertificates()
        {
            using (ICertificateServiceChannel proxy = AgentConsoleController.Instance.CertificateService)
            {
                try
                {
                    // The new collection is created only after GetCertificates returns, so if that
                    // call throws, the previous collection stays in place.
                    var certificates = proxy.GetCertificates();
                    this.Certificates = new ObservableCollection<UICertificateItem>();

                    foreach (var certificate in certificates)
                    {
                        // If building the X509Certificate2 throws, the loop stops and the
                        // collection keeps only the rows added before it.
                        UICertificateItem item = new UICertificateItem()
                        {
                            CertificateId = certificate.ID,
                            Certificate = new X509Certificate2(certificate.Certificate),
                            Installed = certificate.Installed,
                            Url = certificate.Url
                        };

                        this.Certificates.Add(item);
                    }
                }
                catch (Exception)
                {

                }
            }
            // Raised outside the try block, so bindings re-read Certificates even after a failed
            // fetch.
            this.OnPropertyChanged("Certificates");
        }

        /// <summary>
        /// Sets and Gets SelectedCertificate
        /// </summary>
        public UICertificateItem SelectedCertificate
        {
            get
            {
                return selectedCertificate;
            }

            set
            {
                selectedCertificate = value;
                OnPropertyChanged("SelectedCertificate");
            }
        }

        public ICommand ViewCertificateCommand { get; private set; }
        public RelayCommand InstallCertificateCommand { get; private set; }

        /// <summary>
        /// Enables install only for a UICertificateItem that is not installed; for example, a row
        /// with Installed set to true gives false and disables the command.
        /// </summary>
        private bool CanInstall(object parameter)
        {
            UICertificateItem item = parameter as UICertificateItem;
            if (item == null)
            {
                return false;
            }

            return !item.Installed;
        }

        /// <summary>
        /// A null or empty id skips the service call, but the list is still refreshed.
        /// </summary>
        private void Install(object parameter)
        {
            UICertificateItem item = parameter as UICertificateItem;
            if (item == null)
            {
                return;
            }
            string certificateId = item.CertificateId;

            if (!string.IsNullOrEmpty(certificateId))
            {
                // The proxy is closed (or aborted when faulted) in finally instead of disposed, so the channel is released
                // whether or not the install succeeds.
                ICertificateServiceChannel proxy = AgentConsoleController.Instance.CertificateService;
                try
                {
                    proxy.InstallCertificateFromId(certificateId);
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Cert_Install_Success);
                }
                catch (System.ServiceModel.FaultException<RSPFault> excep)
                {
                    UIExceptionHandler.HandleRSPServiceFaultException(excep);
                }
                catch (System.Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
                finally
                {
                    if (proxy != null)
                    {
                        // Close on a faulted WCF channel throws, so a faulted channel is aborted
                        // instead.
                        if (proxy.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            proxy.Abort();
                        }
                        else
                        {
                            proxy.Close();
                        }
                    }
                }
            }

            // The refresh rebuilds every row from the server, so Installed reflects the install
            // just made; SelectedCertificate still refers to the old row object.
            RefreshCertificates();
        }
    }

    /// <summary>
    /// Row model for the list; the name, date and installed properties are computed on every read,
    /// so Certificate must be set before a binding reads them.
    /// </summary>
    public class UICertificateItem
    {
        public string CertificateId { get; set; }

        public string IssuedTo
        {
            get
            {
                // With false, GetNameInfo reads the subject's simple name; the IssuedBy property
                // passes true to read the issuer's.
                return this.Certificate.GetNameInfo(X509NameType.SimpleName, false);
            }
        }

        public string IssuedBy
        {
            get
            {
                return this.Certificate.GetNameInfo(X509NameType.SimpleName, true);
            }
        }

        public String Url { get; set; }

        public String ExpirationDate
        {
            get
            {
                // The "d" format gives the short date pattern of the current culture.
                return this.Certificate.NotAfter.ToString("d");
            }
        }

        public Boolean Installed { get; set; }

        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Installed set to false maps to the cancel icon and true maps to the OK icon, just as
        /// InstalledText maps to the No and Yes resources.
        /// </summary>
        public JalteVel.IconEnum InstalledIcon
        {
            get
            {
                if (this.Installed == false)
                {
                    return JalteVel.IconEnum.MenuIDCancel;                    
                }
                return JalteVel.IconEnum.MenuIDOk;
            }
        }

        public String InstalledText
        {
            get
            {
                if (this.Installed == false)
                {
                    return GeneralResources.Boolean_No;
                }
                return GeneralResources.Boolean_Yes;
            }
        }
    }
}

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Shows the certificate of the row it is given (a <see cref="UICertificateItem"/>) in the
    /// system's certificate dialog.
    /// </summary>
    public class ViewCertificateCommand : BELTARIA.Agent.Console.ViewModels.CommandBase
    {
        public override bool CanExecute(object parameter)
        {
            UICertificateItem item = parameter as UICertificateItem;
            return item != null && item.Certificate != null;
        }

        public override void Execute(object parameter)
        {
            UICertificateItem item = parameter as UICertificateItem;
            if (item != null && item.Certificate != null)
            {
                // The viewer is given the application's main window as its owner, not the window
                // that holds the list.
                BELTARIA.Agent.Console.Utility.CertificateUtility.ViewCertificate(System.Windows.Application.Current.MainWindow, item.Certificate);
            }
        }
    }
}
