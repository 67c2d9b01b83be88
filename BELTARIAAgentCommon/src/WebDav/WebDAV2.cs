/*
 * Implements a WebDAV client driven by its public properties. Each method builds its own
 * HttpWebRequest for a URL joined from Address, or a passed url, and a folder name. It attaches
 * either a client certificate looked up by serial number or a NetworkCredential from UserName and
 * Password, plus Proxy when EnableProxy is set. Existence checks use HEAD, folder creation runs
 * MKCOL after an existence check, listing uses a Depth 1 PROPFIND that returns absolute URLs, and
 * clearing lists a folder then DELETEs its entries. Failures are logged and returned as false or
 * null, except certificate trust failures during listing.
 */
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
namespace BELTARIA.Agent.Common.WebDav
{
    public class WebDAV2
    {
        #region Properties
        public string Address { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// A new NetworkCredential is built on each read, so changes to UserName or Password apply
        /// to the next request.
        /// </summary>
        public NetworkCredential Credential
        {
            get { return new NetworkCredential(this.UserName, this.Password); }
        }
        public Boolean EnableCert { get; set; }
        /// <summary>
        /// Passed to CertificateUtility.GetCertificateBySerialNumber whenever EnableCert is set.
        /// </summary>
        public string CertificateSerialNumber { get; set; }
        /// <summary>
        /// Applied to requests only when EnableProxy is true; otherwise requests keep the default
        /// proxy.
        /// </summary>
        public WebProxy Proxy { get; set; }
        public Boolean EnableProxy { get; set; }
        #endregion
        /// <summary>
        /// 폴더 존재 유무 체크
        /// </summary>
        /// <param name="url">WebDAV Address</param>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder exists</returns>
        public Boolean IsFolderExist(string url, string folderName)
        {
            LogManager.Logger.Info("Verify the folder {0} is found in the webDAV {1}...", folderName, url);
            
            var folderUrl = Extensions.String.AppendPathSeparatorChar(Extensions.String.PathCombine(url, folderName));
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(folderUrl));
            req.Method = "HEAD";

            // With EnableCert, only the certificate is attached and no credentials; if the lookup
            // throws, the error is logged and the request still goes out without a certificate.
            if (EnableCert)
            {
                try
                {
                    req.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(
                    this.CertificateSerialNumber));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(string.Format("Partner webdav certificate not found: {0}", ex.Message));
                }
            }
            else
            {
                req.Credentials = this.Credential;
            }
            if (EnableProxy)
            {
                req.Proxy = this.Proxy;
            }
            
            try
            {
                using (var resp = req.GetResponse() as HttpWebResponse)
                {
                    // Only status 200 counts as found. GetResponse throws for error statuses such
                    // as 404, which is caught below and also gives false, as does any network
                    // failure.
                    if (resp != null && resp.StatusCode == HttpStatusCode.OK)
                    {
                        LogManager.Logger.Info("Folder {0} is found in the webDAV {1}.", folderName, url);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
            finally
            {
                    // The finally block runs even after the return above, so the request is
                    // aborted in every case.
                    req.Abort();
            }

            LogManager.Logger.Info("Folder {0} isn't exists in the webDAV {1}.", folderName, url);
            return false;

        }

        /// <summary>
        /// 폴더 존재 유무 체크
        /// </summary>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder exists</returns>
        public Boolean IsFolderExist(string folderName)
        {
            // Uses the configured Address as the base URL.
            return this.IsFolderExist(this.Address, folderName);
        }


        /// <summary>
        /// 폴더를 생성 합니다.
        /// </summary>
        /// <param name="url">WebDAV Address</param>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder created</returns>
        public Boolean CreateFolder(string url, string folderName)
        {
            // An existing folder counts as success without sending MKCOL. A failed existence
            // check, including one caused by a network error, also leads here, so MKCOL is still
            // attempted.
            if (!this.IsFolderExist(url, folderName))
            {
               
                var folderUrl = Extensions.String.AppendPathSeparatorChar(Extensions.String.PathCombine(url, folderName));
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(folderUrl));

                if (EnableCert)
                {
                    try
                    {
                        req.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(
                        this.CertificateSerialNumber));
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Partner webdav certificate not found: {0}", ex.Message));
                    }
                }
                else
                {
                    req.Credentials = this.Credential;
                }

                req.Method = "MKCOL";
                
                if (EnableProxy)
                {
                    req.Proxy = this.Proxy;
                }
                
                try
                {
                    using (var resp = req.GetResponse() as HttpWebResponse)
                    {
                        // Only 201 Created counts as success; any other non-error status returns
                        // false.
                        if (resp != null && resp.StatusCode == HttpStatusCode.Created)
                        {
                           return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(ex);
                }
                finally
                {
                    req.Abort();
                }
                return false;
            }
            else
                return true;
        
        }

        /// <summary>
        /// 폴더를 생성 합니다.
        /// </summary>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder created</returns>
        public Boolean CreateFolder(string folderName)
        {
            return this.CreateFolder(this.Address, folderName);
        }


        /// <summary>
        /// 폴더를 비웁니다.
        /// </summary>
        /// <param name="url">WebDAV Address</param>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder cleard</returns>
        public Boolean ClearFolder(string url, string folderName)
        {
            // A null listing means the PROPFIND failed, which is reported as false.
            var files = this.GetFiles(Extensions.String.PathCombine(url, folderName));
            if (files == null)
            {
                return false;
            }
            var result = true;
            // Index 0 is skipped: a Depth 1 listing usually returns the folder itself first, so
            // the folder is not deleted along with its contents.
            for (var i = 1; i < files.Count; i++)
            {
                // The non-short-circuit & keeps deleting after a failure: with three entries where
                // the second delete fails, the third is still attempted and the result is false.
                result &= this.DeleteFile(files[i]);
            }
            
            // A listing with only the folder's own entry, or none, returns true.
            return result;
        }

        /// <summary>
        /// 폴더를 비웁니다.
        /// </summary>
        /// <param name="folderName">Folder name</param>
        /// <returns>Folder cleard</returns>
        public Boolean ClearFolder(string folderName)
        {
            return this.ClearFolder(this.Address, folderName);
        }


        /// <summary>
        /// 지정된 파일을 삭제 합니다.
        /// </summary>
        /// <param name="url">Full URL</param>
        /// <returns>File deleted</returns>
        public Boolean DeleteFile(string url)
        {
            // The Uri is built outside the try, so a malformed url throws UriFormatException to
            // the caller instead of returning false.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
            req.Method = "DELETE";
            
            if (EnableCert)
            {
                try
                {
                    req.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(
                    this.CertificateSerialNumber));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(string.Format("Partner webdav certificate not found: {0}", ex.Message));
                }
            }
            else
            {
                req.Credentials = this.Credential;
            }
            
            if (EnableProxy)
            {
                req.Proxy = this.Proxy;
            }
            
            try
            {
                using (var resp = req.GetResponse() as HttpWebResponse)
                {
                    // Any response that GetResponse returns without throwing counts as success;
                    // error statuses and network failures throw and give false.
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
            finally
            {
                req.Abort();
            }

            return false;
        }
       

        /// <summary>
        /// 대상 폴더 하위에 있는 File 목록을 반환 합니다.
        /// </summary>
        /// <param name="folderUrl">Folder URL</param>
        /// <returns>File list</returns>
        public List<string> GetFiles(string folderUrl)
        {
            folderUrl = Extensions.String.AppendPathSeparatorChar(folderUrl);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(folderUrl));

            if (EnableCert)
            {
                try
                {
                    req.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(
                    this.CertificateSerialNumber));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(string.Format("Partner webdav certificate not found: {0}", ex.Message));
                }
            }
            else
            {
                req.Credentials = this.Credential;
            }
            
            if (EnableProxy)
            {
                req.Proxy = this.Proxy;
            }
            
            req.KeepAlive = false;
            req.PreAuthenticate = true;
            req.UnsafeAuthenticatedConnectionSharing = false;
            req.AllowWriteStreamBuffering = true;

            // Requests only getlastmodified, and only the href elements are read from the
            // response, so property values are ignored.
            var data = Encoding.Default.GetBytes("<?xml version='1.0'?><d:propfind xmlns:d='DAV:'><d:prop><d:getlastmodified/></d:prop></d:propfind>");
            req.Method = "PROPFIND";

            req.Headers.Add("Translate", "F");
            // Depth 1 returns the folder and its immediate children, not deeper entries.
            req.Headers.Add("Depth", "1");
            req.ContentType = "text/xml";
            // Content-Length is the byte count of the encoded body, set before the request stream
            // is opened.
            req.ContentLength = data.Length;

            try
            {
                using (var stream = req.GetRequestStream())
                {
                    // Attach XML body to WebRequest
                    stream.Write(data, 0, data.Length);
                }
                using (var resp = req.GetResponse() as HttpWebResponse)
                {
                    if (resp != null)
                    {
                        // Parse response XML
                        using (var stream = resp.GetResponseStream())
                        {
                            var responseDoc = XDocument.Load(stream);

                            // XNamespace set to DAV and read each item from the XML
                            XNamespace dav = "DAV:";
                            var result = new List<string>();
                            // Descendants collects every DAV:href anywhere in the multistatus
                            // response, in document order.
                            var rawUrls = responseDoc
                                .Descendants(dav + "href")
                                .Select(it => (string) it)
                                .ToList();

                            foreach (var ret in rawUrls)
                            {
                                Uri resultURL;
                                if (!Uri.TryCreate(new Uri(folderUrl), ret, out resultURL))
                                {
                                    continue;
                                }
                                result.Add(resultURL.ToString());
                            }
                            return result;

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                LogManager.Logger.Error(ex);
                // Certificate trust failures are rethrown with the same message, so TestConnection
                // and ClearFolder surface them as exceptions instead of false.
                if (ex.Message.Contains("Could not establish trust relationship"))
                {
                    throw new Exception(ex.Message);
                }
            }
            finally
            {
                req.Abort();
            }
            // Reached when the response is null or any other error was caught and logged.
            return null;
        }
        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // A successful listing means true even when it is empty; only a failed listing gives
            // false.
            var list = this.GetFiles(this.Address);
            return list == null ? false : true;
        }
    }
}
