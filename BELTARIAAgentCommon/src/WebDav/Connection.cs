/*
 * Defines exceptions for WebDAV failures, a connection that builds configured HttpWebRequest
 * objects against a base URL, and a PROPFIND helper that sends a Depth 1 request and hands the
 * returned XML to ResponseExtractor. OpenFolder, OpenResource and GetAuthenticationScheme on the
 * connection all go through WebDavExtractor.Extract. Extract calls back into the connection's
 * CreateRequest to build its request. After the response, it writes the scheme parsed from the
 * Authorization header into the connection's schemes field. Folders and files are built from the
 * extracted property entries by FolderImpl and FileImpl.
 */
using System.Net;
using System.Xml;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.WebDav.Impl;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Common.Extensions;

namespace BELTARIA.Agent.Common.WebDav
{
    public class WebDavUnauthorizedException : Exception
    {
        public WebDavUnauthorizedException() : base(Console.Globalization.GeneralResources.MESSAGE_WEBDAV_UNAUTHORIZED) { }
    }
    public class WebDavNotAllowedException : Exception
    {
        public WebDavNotAllowedException() : base(Console.Globalization.GeneralResources.MESSAGE_WEBDAV_NOTALLOWED) { }
    }
    public class WebDavUnknownException : Exception
    {
        /// <summary>
        /// Only the inner exception's message is copied into the text; the inner exception is not
        /// passed to the base constructor, so InnerException stays null.
        /// </summary>
        public WebDavUnknownException(Exception inner) : base(string.Format("Error occurred from remote server: {0}", inner.Message)) { }
    }
    public class WebDavLockedException : Exception
    {
        public WebDavLockedException() : base(Console.Globalization.GeneralResources.MESSAGE_WEBDAV_LOCKED) { }

    }
    public class WebDavNotFoundException : Exception
    {
        /// <summary>
        /// The given name is placed into the message text, so callers pass the resource that was
        /// not found.
        /// </summary>
        public WebDavNotFoundException(string name) : base(string.Format("Error occurred from the WebDAV server: {0}", name)) { }
    }

    public class WebDavExtractor
    {
        /// <summary>
        /// Holds the parsed PROPFIND result; OpenFolder and OpenResource read its properties list.
        /// </summary>
        public readonly ResponseExtractor ResponseParser;
        public WebDavExtractor(ResponseExtractor parser)
        {
            ResponseParser = parser;
        }

        /// <summary>
        /// Sends a Depth 1 PROPFIND for target through the connection and returns the parsed
        /// response; the request body depends on type.
        /// </summary>
        public static WebDavExtractor Extract(
            WebDavConnection connection,
            string target,
            ExtractType type)
        {
            string xml;
            HttpWebRequest req = connection.CreateRequest(target);
            req.Method = "PROPFIND";
            // Depth 1 asks for the target plus its immediate children, not the whole subtree.
            req.Headers["Depth"] = "1";
            req.ContentType = "text/xml; charset="
                + connection.ConnectionSetting.ContentEncoding.WebName;

            //Write data into a request body.
            try
            {
                // The body is built first so Content-Length can be sent: Mono sends a buffered
                // PROPFIND body without it, and the server then reads no body.
                using (Stream reqStream = new MemoryStream())
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Encoding = connection.ConnectionSetting.ContentEncoding;
                    using (XmlWriter writer = XmlWriter.Create(reqStream, settings))
                    {
                        writer.WriteStartDocument();
                        writer.WriteStartElement(
                            "d",
                            "propfind",
                            "DAV:");
                        // LIST asks for all properties with allprop, SPECIFY asks for property
                        // names only with propname; any other value sends an empty propfind
                        // element.
                        switch (type)
                        {
                            case ExtractType.LIST:
                                writer.WriteStartElement("allprop", "DAV:");
                                writer.WriteEndElement();
                                break;
                            case ExtractType.SPECIFY:
                                writer.WriteStartElement("propname", "DAV:");
                                writer.WriteEndElement();
                                break;
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                    // ToArray runs after the XmlWriter's using block has ended, so the writer has
                    // flushed everything into the memory stream before the length is taken.
                    byte[] body = ((MemoryStream)reqStream).ToArray();
                    req.ContentLength = body.Length;
                    using (Stream requestStream = req.GetRequestStream())
                        requestStream.Write(body, 0, body.Length);
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Debug("WebDav send request error on '{0}': ", e, target);
                LogManager.Logger.Error("WebDav send request error");
                // Failures while sending are converted by GenerateException with no response;
                // failures while reading below are logged and rethrown unchanged.
                throw WebDavUtility.GenerateException(e, null, target);
            }

            //Read from a response body.
            try
            {
                req.KeepAlive = false;
                using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
                {
                    using (Stream resStream = res.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(
                            resStream,
                            WebDavUtility.GetEncoding(res.Headers, res.CharacterSet)))
                        {
                            xml = reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Debug("WebDav error on '{0}': ", e, target);
                LogManager.Logger.Error("WebDav error on Extract");
                throw;
            }

            // The flag tells ResponseExtractor the request asked for names only; the
            // IIS6SSLSupport setting is passed through as is.
            WebDavExtractor extractor = new WebDavExtractor(new ResponseExtractor(
                xml,
                target,
                type == ExtractType.SPECIFY,
                connection.ConnectionSetting.IIS6SSLSupport));

            // The Authorization header is read from the request after the exchange; when present,
            // its scheme is stored on the connection, which is how GetAuthenticationScheme gets
            // its value.
            string authentication = req.Headers["Authorization"];
            if (!string.IsNullOrEmpty(authentication))
            {
                connection.AuthenticationSchemes = WebDavUtility.ParseAuthenticationSchemes(authentication);
            }

            return extractor;
        }
    }

    public class WebDavConnection
    {
        ConnectionSetting setting;
        /// <summary>
        /// Shared state written only through the AuthenticationSchemes setter, which Extract calls;
        /// it keeps its previous value, initially the enum default of 0, until then.
        /// </summary>
        System.Net.AuthenticationSchemes schemes;

        public WebDavConnection(ConnectionSetting setting)
        {
            this.setting = setting;
        }

        public virtual ConnectionSetting ConnectionSetting
        {
            get { return setting; }
        }

        /// <summary>
        /// Uses the PreAuthenticate flag from the connection settings.
        /// </summary>
        public virtual HttpWebRequest CreateRequest(string target)
        {
            return CreateRequest(target, setting.PreAuthenticate);
        }

        public virtual HttpWebRequest CreateRequest(
            string target, bool preAuth)
        {
            Uri uri = new Uri(new Uri(setting.URL), target);
            HttpWebRequest req = WebRequest.Create(uri) as HttpWebRequest;

            //Set proxy server.
            req.Proxy = setting.Proxy;
            //Set whether should do preauthentication.
            req.PreAuthenticate = preAuth;
            //Set timeout (Not time setting, regard as infinite).
            req.Timeout = -1;
            //Not use keep-alive.
            req.KeepAlive = false;
            //Set cookies.
            req.CookieContainer = setting.CookieContainer;
            //Not shared connection.
            req.UnsafeAuthenticatedConnectionSharing = false;
            //Set to use buffering.
            req.AllowWriteStreamBuffering = true;

            // In certificate mode, a credential with an empty user name and password is set
            // together with the client certificates. With EnableCert on but no certificates, no
            // credentials are set at all. Otherwise the configured credential is used.
            if (setting.EnableCert)
            {
                if (setting.ClientCertificates != null)
                {
                    var netWorkCredential = new NetworkCredential();
                    netWorkCredential = setting.Credential;
                    netWorkCredential.UserName = "";
                    netWorkCredential.Password = "";

                    req.Credentials = netWorkCredential;
                    req.ClientCertificates = setting.ClientCertificates;
                }
            }
            else
            {
                //set credential.
                req.Credentials = setting.Credential;
            }

            return req;
        }

        /// <summary>
        /// Runs a propname PROPFIND only for its side effect of setting schemes, so the call must
        /// finish before the field is read; any exception from Extract propagates.
        /// </summary>
        public System.Net.AuthenticationSchemes GetAuthenticationScheme(string path)
        {
            WebDavExtractor.Extract(this, path, ExtractType.SPECIFY);
            return schemes;
        }

        public System.Net.AuthenticationSchemes AuthenticationSchemes
        {
            set { schemes = value; }
        }

        public IFolder OpenFolder(string target)
        {
            // A trailing slash makes the target resolve as a collection path.
            if (!target.EndsWith("/")) target += "/";
            var properies = WebDavExtractor.Extract(this, target, ExtractType.LIST).ResponseParser.properties;
            foreach (PropertyExtractor item in properies)
            {
                Uri uri = new Uri(new Uri(setting.URL), item.location);
                Uri tmp = new Uri(new Uri(setting.URL), target);
                // Depth 1 results include the children too, so only the entry whose scheme, host,
                // port and path match the requested folder is considered.
                if (uri.Scheme == tmp.Scheme &&
                    uri.Host == tmp.Host &&
                    uri.Port == tmp.Port &&
                    uri.AbsolutePath.CompareAbsolutePath(tmp.AbsolutePath))
                {
                    switch (WebDavUtility.GetType(item))
                    {
                        case ItemType.Folder:
                            // Only a matching entry of Folder type is returned; a matching
                            // Resource falls through and the loop continues, ending in null.
                            return FolderImpl.GetFolder(this, item);
                        case ItemType.Resource:
                            break;
                        default:
                            break;
                    }
                }
            }
            return null;
        }

        public IFile OpenResource(string target)
        {
            var properies = WebDavExtractor.Extract(this, target, ExtractType.LIST).ResponseParser.properties;
            foreach (PropertyExtractor item in properies)
            {

                // Returns a file built from the first returned entry whatever its location; with
                // no entries the method returns null.
                return FileImpl.GetFile(this, item);

            }
            return null;
        }

    }
}
