/*
 * Keeps a static cache of certificates, keyed by serial number string, loaded from archive files
 * in the certificates folder, and installs certificates into Windows certificate stores. The
 * static constructor runs Initialize, and Initialize calls Reload only while the initialized flag
 * is unset. Reload extracts each archive under a temp folder and reads its certificate.cer and
 * url.txt. Add writes a certificate and URL into a new archive in the same folder, then calls
 * Reload so the cache picks it up. GetCertificates returns fresh entities and marks each one
 * Installed when it is found in the current user's Root store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using SeldeRex.Entities;
using SharpSevenZip;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    public class CertificateManager
    {
        #region Variables

        /// <summary>
        /// Set only as Reload's last step, so Initialize triggers another Reload while every
        /// earlier load has thrown before finishing.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Scratch area under the user temp folder: one subfolder per archive name when loading, or
        /// per serial number when staging files in Add.
        /// </summary>
        private static readonly string certTempPath = Path.Combine(Path.GetTempPath(), "Certificates");

        #endregion

        #region Properties

        /// <summary>
        /// A second archive holding a certificate with an already-loaded serial number makes
        /// Dictionary.Add throw, and that aborts the whole Reload.
        /// </summary>
        private static Dictionary<string, CertificateEntity> certificates;

        /// <summary>
        /// Returns the live dictionary rather than a copy; Reload assigns a new instance, so a
        /// reference a caller keeps will not show later additions.
        /// </summary>
        public static Dictionary<string, CertificateEntity> Certificates => certificates;

        #endregion

        #region Constructors

        #endregion

        #region Init

        /// <summary>
        /// An exception escaping Reload here surfaces as a TypeInitializationException on first use
        /// of the class.
        /// </summary>
        static CertificateManager()
        {
            Initialize();
        }

        private static void Initialize()
        {
            if (!initialized)
                Reload();
        }

        private static void Reload()
        {
            certificates = new Dictionary<string, CertificateEntity>();
            // The iterator is lazy: each archive is extracted and read only as this loop reaches
            // it.
            foreach (var e in GetCertificates(Utility.CertificatesFolder))
                certificates.Add(e.Certificate.GetSerialNumberString(), e);

            try
            {
                string libPath = Path.Combine(Utility.BinaryFolder, "7z.dll");
                if (File.Exists(libPath))
                {
                    SharpSevenZipBase.SetLibraryPath(libPath);
                    SharpSevenZipBase.SetLibraryPath(libPath);
                }
            }
            catch (Exception x)
            {
                LogManager.Logger.Error("Failed to set 7z library path", x);
            }

            initialized = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the id is not a cached serial number.
        /// </summary>
        public static X509Certificate GetCertificate(string certId)
        {
            Initialize();

            if (Certificates.TryGetValue(certId, out var value))
                return value.Certificate;

            return null;
        }

        public static List<CertificateEntity> GetCertificates()
        {
            Initialize();

            var result = new List<CertificateEntity>();
            foreach (var item in certificates)
            {
                // Only the entry reference is copied; the new entity shares the cached Certificate
                // object, but setting Installed below never touches the cached entries.
                var certCopy = item.Value;
                var entity = new CertificateEntity
                {
                    ID = item.Key,
                    Certificate = certCopy.Certificate,
                    Installed = false,
                    Url = certCopy.Url
                };

                result.Add(entity);
            }

            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (var certificate in store.Certificates)
            {
                // X509Certificate.Equals matches on issuer and serial number; only the first
                // matching entry is flagged.
                var match = result.Find(c => c.Certificate.Equals(certificate) || c.Certificate.Equals(new X509Certificate(certificate)));
                if (match != null) match.Installed = true;
            }

            store.Close();

            return result;
        }

        /// <summary>
        /// Only top-level files are scanned, and files the archive library cannot open are skipped.
        /// For example, certs\1A2B.zip extracts to temp\Certificates\1A2B. A missing
        /// certificate.cer or url.txt throws and stops the enumeration. The ID is left unset
        /// because Reload keys entries by serial number.
        /// </summary>
        private static IEnumerable<CertificateEntity> GetCertificates(string path)
        {
            foreach (var file in Directory.GetFiles(path))
            {
                if (IsZip(file))
                {
                    string subDirectory = Path.GetFileNameWithoutExtension(file);
                    string extractDirectory = Path.Combine(certTempPath, subDirectory);
                    Directory.CreateDirectory(extractDirectory);

                    using (var extractor = new SharpSevenZipExtractor(file))
                    {
                        extractor.ExtractArchive(extractDirectory);
                    }

                    var entity = new CertificateEntity
                    {
                        Certificate = new X509Certificate(Path.Combine(extractDirectory, "certificate.cer")),
                        Url = File.ReadAllText(Path.Combine(extractDirectory, "url.txt")),
                    };

                    yield return entity;
                }
            }
        }

        /// <summary>
        /// Any format the archive library can open counts, not only zip; reading ArchiveFileData
        /// forces the headers to be parsed, and any exception means false.
        /// </summary>
        private static bool IsZip(string filename)
        {
            try
            {
                using (var extractor = new SharpSevenZipExtractor(filename))
                {
                    var _ = extractor.ArchiveFileData;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the existing id without writing anything when the serial number is already
        /// cached. Otherwise the two staged files become certificatesFolder\serial.zip, using the
        /// entry names that the loader expects, and the whole folder is reloaded.
        /// </summary>
        public static string Add(X509Certificate certificate, string url)
        {
            Initialize();

            string certId = certificate.GetSerialNumberString();
            if (Certificates.ContainsKey(certId)) return certId;

            string tempFolder = Path.Combine(certTempPath, certId);
            Directory.CreateDirectory(tempFolder);

            string urlFile = Path.Combine(tempFolder, "url.txt");
            string cerFile = Path.Combine(tempFolder, "certificate.cer");

            // Write to folder
            var data = certificate.Export(X509ContentType.Cert);
            File.WriteAllBytes(cerFile, data);
            File.WriteAllText(urlFile, url);

            // Compress into Archive with .zip format and normal compression level
            string filename = Path.Combine(Utility.CertificatesFolder, certId + ".zip");

            var compressor = new SharpSevenZipCompressor
            {
                ArchiveFormat = OutArchiveFormat.Zip,
                CompressionLevel = SharpSevenZip.CompressionLevel.Normal,
                CompressionMode = CompressionMode.Create,
            };

            compressor.CompressFiles(filename, urlFile, cerFile);

            Reload();

            return certId;
        }

        /// <summary>
        /// An unknown id does nothing; a known one is written to the machine-wide AuthRoot store,
        /// which is not the CurrentUser Root store that GetCertificates checks for Installed.
        /// </summary>
        public static void Install(string certId)
        {
            Initialize();

            if (certificates.TryGetValue(certId, out var value))
            {
                var store = new X509Store(StoreName.AuthRoot, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.Add(new X509Certificate2(value.Certificate));
                store.Close();
            }
        }

        /// <summary>
        /// Adds the raw certificate to the current user's Root store without adding it to the
        /// cache.
        /// </summary>
        public static void Install(byte[] certificateData)
        {
            Initialize();

            var cert = new X509Certificate(certificateData);
            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(new X509Certificate2(cert));
            store.Close();
        }

        /// <summary>
        /// Does not touch the cache. The store's Certificates collection is fetched when the query
        /// is built, before Close, and is projected only at ToList. The dates come from the
        /// certificate's culture-formatted strings and are parsed back with DateTime.Parse.
        /// </summary>
        public static List<X509CertificateItem> GetPersonalCertificates()
        {
            var mystore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            mystore.Open(OpenFlags.ReadWrite);

            var query = from it in mystore.Certificates.Cast<X509Certificate2>()
                        let effectiveDate = DateTime.Parse(it.GetEffectiveDateString())
                        let expirationDate = DateTime.Parse(it.GetExpirationDateString())
                        let issuedTo = it.GetNameInfo(X509NameType.SimpleName, false)
                        let issuedBy = it.GetNameInfo(X509NameType.SimpleName, true)
                        select new X509CertificateItem
                        {
                            Name = it.FriendlyName,
                            SerialNumber = it.GetSerialNumberString(),
                            IssuedTo = issuedTo,
                            IssuedBy = issuedBy,
                            EffectiveDate = effectiveDate,
                            ExpirationDate = expirationDate,
                            Hash = it.GetCertHash()
                        };

            mystore.Close();

            return query.ToList();
        }

        #endregion
    }
}
