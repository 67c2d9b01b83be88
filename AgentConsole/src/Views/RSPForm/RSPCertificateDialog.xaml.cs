/*
 * Shows a dialog for one certificate, whose id is passed to the constructor and kept for the two
 * handlers that use it. One button fetches the certificate from the certificate service and opens
 * the Windows certificate viewer through a P/Invoke call to CryptUIDlgViewCertificate. A second
 * button asks the service to install the certificate and disables the install button on success. A
 * third button closes the dialog with a false result.
 */
using System;
using System.Windows;

using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPForm;
using System.Runtime.InteropServices;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPCertificateDialog.xaml
    /// </summary>
    public partial class RSPCertificateDialog : FixedWindow
    {
        /// <summary>
        /// When passed in dwFlags, this flag tells the Windows viewer to hide its option for adding
        /// the certificate to a store.
        /// </summary>
        const int CRYPTUI_DISABLE_ADDTOSTORE = 0x00000010;

        /// <summary>
        /// Set once by the constructor; both the view and the install handlers send this id to the
        /// certificate service.
        /// </summary>
        private string certificateId;
        public RSPCertificateDialog(string certificateId)
        {
            this.InitializeComponent();
            this.certificateId = certificateId;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Handle on the returned certificate is the native certificate context that the viewer
            // structure points at.
            X509Certificate certificate = AgentConsoleController.Instance.CertificateService.GetCertificate(certificateId);

            CRYPTUI_VIEWCERTIFICATE_STRUCT viewCertInfo = new CRYPTUI_VIEWCERTIFICATE_STRUCT();
            // The native API reads dwSize to learn the size of the structure it was given, so it
            // must be the marshalled size and not the managed one.
            viewCertInfo.dwSize = Marshal.SizeOf(viewCertInfo);
            viewCertInfo.pCertContext = certificate.Handle;
            viewCertInfo.szTitle = "Certificate Info";
            viewCertInfo.dwFlags = CRYPTUI_DISABLE_ADDTOSTORE;
            // Page 0 opens the viewer on its first tab; hwndParent stays zero, so the window does
            // not own the viewer.
            viewCertInfo.nStartPage = 0;

            bool fPropertiesChanged = false;
            // The call blocks until the user closes the viewer; neither its return value nor
            // fPropertiesChanged is read afterward.
            CryptUIDlgViewCertificate(ref viewCertInfo, ref fPropertiesChanged);
        }

        /// <summary>
        /// Mirrors the native viewer structure, so field order and types must match it; Sequential
        /// layout keeps the order as declared.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CRYPTUI_VIEWCERTIFICATE_STRUCT
        {
            public Int32 dwSize;
            public IntPtr hwndParent;
            public Int32 dwFlags;
            [MarshalAs(UnmanagedType.LPWStr)]
            public String szTitle;
            public IntPtr pCertContext;
            public IntPtr rgszPurposes;
            public Int32 cPurposes;
            public IntPtr pCryptProviderData;
            public Boolean fpCryptProviderDataTrustedUsage;
            public Int32 idxSigner;
            public Int32 idxCert;
            public Boolean fCounterSigner;
            public Int32 idxCounterSigner;
            public Int32 cStores;
            public IntPtr rghStores;
            public Int32 cPropSheetPages;
            public IntPtr rgPropSheetPages;
            public Int32 nStartPage;
        }
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report the native error after the call.
        /// </summary>
        [DllImport("CryptUI.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Boolean CryptUIDlgViewCertificate(ref CRYPTUI_VIEWCERTIFICATE_STRUCT pCertViewInfo, ref Boolean pfPropertiesChanged);

        /// <summary>
        /// Any exception from the install shows the failure message and leaves the install button
        /// enabled, so the user can try again; the using block disposes the channel either way.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                using (ICertificateServiceChannel proxy = AgentConsoleController.Instance.CertificateService)
                {
                    proxy.InstallCertificateFromId(certificateId);
                    installButton.IsEnabled = false;
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Cert_Install_Success);
                }
            }
            catch
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Cert_Install_Failed);
            }

        }

        /// <summary>
        /// Setting DialogResult closes a window that was opened with ShowDialog.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
