/*
 * Finds a keystore certificate file in the user's profile folder and shows a certificate in the
 * native Windows certificate dialog. ViewCertificate fills a CRYPTUI_VIEWCERTIFICATE_STRUCT and
 * passes it to CryptUIDlgViewCertificate in CryptUI.dll. FindKeystoreCertificate checks a fixed
 * set of file names in the profile folder and, when none is found, shows a warning if a file named
 * ".keystore" is present. The two methods share no state.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;
using System.IO;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.Utility
{
    public class CertificateUtility
    {
        /// <summary>
        /// Passed in dwFlags so the dialog does not offer to add the shown certificate to a store.
        /// </summary>
        private const int CRYPTUI_DISABLE_ADDTOSTORE = 0x00000010;

        [DllImport("CryptUI.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CryptUIDlgViewCertificate(
            CRYPTUI_VIEWCERTIFICATE_STRUCT pCertViewInfo,
            ref bool pfPropertiesChanged
        );

        /// <summary>
        /// Blocks until the native dialog is closed. The returned success flag and the
        /// properties-changed flag are read into locals but not acted on.
        /// </summary>
        public static void ViewCertificate(Window owner, X509Certificate2 cert)
        {
            // Prepare the parameters
            CRYPTUI_VIEWCERTIFICATE_STRUCT certinfo = new CRYPTUI_VIEWCERTIFICATE_STRUCT();
            // The native side reads dwSize from the struct, so it must be the marshalled size of
            // the class, not a managed size.
            certinfo.dwSize = Marshal.SizeOf(certinfo);
            // A null owner leaves the dialog without a parent window; otherwise the WPF window's
            // HWND is used so the dialog belongs to it.
            certinfo.hwndParent = owner == null ? IntPtr.Zero : new WindowInteropHelper(owner).Handle;

            // Setup the data
            certinfo.pCertContext = cert.Handle;
            certinfo.szTitle = "Certificate Info";

            // Setup the flags
            certinfo.dwFlags = CRYPTUI_DISABLE_ADDTOSTORE;
            certinfo.nStartPage = 0;
            bool fpropertieschanged = false;

            // Call CryptUIDlgViewCertificate
            bool success = CryptUIDlgViewCertificate(certinfo, ref fpropertieschanged);
        }

        // Define the structures used by the interop call
        // Must set char set to unicode so the strings will be marshalled out correctly
        // (otherwise they will come out empty).
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class CRYPTUI_VIEWCERTIFICATE_STRUCT
        {
            /// <summary>
            /// Fields are laid out sequentially and must keep this order and these types to match
            /// the native struct. Because this is a class, it is passed to the native call as a
            /// pointer.
            /// </summary>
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
        /// Tries keystore.cer, .crt, .pem, .pfx and .p12 in that order and returns the first that
        /// exists. For example, when both keystore.pem and keystore.pfx exist, the .pem path is
        /// returned.
        /// </summary>
        public static string FindKeystoreCertificate()
        {
            string userFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string[] certExtensions = { ".cer", ".crt", ".pem", ".pfx", ".p12" };
            foreach (string extension in certExtensions)
            {
                string fileName = Path.Combine(userFolder, "keystore" + extension);
                if (File.Exists(fileName))
                {
                    return fileName;
                }
            }
            // A bare ".keystore" file is never returned; it only triggers the warning, and the
            // method still returns null.
            if (File.Exists(Path.Combine(userFolder, ".keystore")))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Warning_Keystore);
            }
            return null;
        }
    }
}
