/*
 * Builds the list of personal certificates for a selection form and preselects one by serial
 * number. The constructor fetches certificates through the agent controller's certificate service
 * channel and wraps each one in a UICertificate. It then picks the first entry whose serial number
 * matches the given value. Setting SelectedCertificate also sets OKButtonEnable, and both raise
 * change notifications so bound controls refresh together.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Extensions;
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class CertificatesFormViewModel : RSPBasicViewModel
    {
        private UICertificate selectedCertificate;
        private bool okButtonEnable;

        public ObservableCollection<UICertificate> Certificates { get; set; }
        public UICertificate SelectedCertificate
        {
            get
            {
                return this.selectedCertificate;
            }
            set
            {
                this.selectedCertificate = value;
                // OK is enabled exactly when something is selected, so a null selection disables
                // it.
                this.OKButtonEnable = value != null;
                this.OnPropertyChanged("SelectedCertificate");
            }
        }

        public bool OKButtonEnable
        {
            get
            {
                return this.okButtonEnable;
            }
            set
            {
                this.okButtonEnable = value;
                this.OnPropertyChanged("OKButtonEnable");
            }
        }

        public CertificatesFormViewModel(string serialNumber)
        {
            this.OKButtonEnable = false;
            this.Certificates = new ObservableCollection<UICertificate>();
            // The using block releases the channel once the loop finishes, which is before any
            // selection is made.
            using (ICertificateServiceChannel wcf = AgentConsoleController.Instance.CertificateService)
            {
                foreach (var item in wcf.GetPersonalCertificates())
                {
                    this.Certificates.Add(new UICertificate(item));
                }
            }
            // If no serial number matches, FirstOrDefault returns null, so nothing is selected and
            // OK stays disabled.
            this.SelectedCertificate = this.Certificates.FirstOrDefault(it => it.SerialNumber.Compare(serialNumber, true));
        }
    }
}
