/*
 * Base for WebDAV files and folders. It keeps the connection, the resource's location, its name
 * and its times, and turns each operation into one HTTP request built by
 * connection.CreateRequest(location). Lock, Unlock, Delete, CopyTo and MoveTo send LOCK, UNLOCK,
 * DELETE, COPY and MOVE requests. Exist, ActiveLock and GetParent instead query the server through
 * WebDavExtractor and read the parsed properties. The token returned by Lock is kept in this
 * instance and sent back by Unlock, so the two must be called on the same object and in that
 * order. Subclasses supply ItemType and Refresh.
 */
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace BELTARIA.Agent.Common.WebDav.Impl
{
    public abstract class AbstractResource : IResource
    {
        /// <summary>
        /// Every method reads this connection's ConnectionSetting (URL, Root, ContentEncoding) and
        /// uses it to create requests.
        /// </summary>
        protected readonly WebDavConnection connection;
        /// <summary>
        /// This is the path passed to CreateRequest. isRoot compares it with ConnectionSetting.Root
        /// and GetParent cuts it at its last '/', so it is expected to use '/' separators.
        /// </summary>
        protected readonly string location;
        protected DateTime creationTime;
        protected DateTime lastModified;
        protected readonly string displayName;

        internal AbstractResource(WebDavConnection connection, string location, string name, DateTime creation, DateTime modified)
        {
            this.connection = connection;
            this.location = location;
            this.displayName = name;
            this.creationTime = creation;
            this.lastModified = modified;
        }

        public string DisplayName
        {
            get { return displayName; }
        }
        public string Location
        {
            get { return location; }
        }
        public DateTime CreationTime
        {
            get { return creationTime; }
        }
        public DateTime LastModified
        {
            get { return lastModified; }
        }

        /// <summary>
        /// Holds the token from the last successful Lock on this instance. It stays null until
        /// then, and Unlock does not clear it.
        /// </summary>
        private string lockToken;

        public LockInfo Lock(LockScope lockScope, bool deep, string owner, TimeSpan timeout)
        {
            HttpWebRequest request = connection.CreateRequest(location);
            request.Method = "LOCK";
            // TimeSpan.MaxValue requests an infinite lock. Any other timeout is sent in whole
            // seconds after Math.Round, so 90.6 s gives "Second-91" and 2.5 s gives "Second-2",
            // because Math.Round rounds halves to even.
            request.Headers["Timeout"] = timeout == TimeSpan.MaxValue ?
                "Infinite" : string.Format("Second-{0}", (long)Math.Round(timeout.TotalSeconds));
            // Depth 0 locks only this resource, while Infinity also covers everything below a
            // folder.
            request.Headers["Depth"] = deep ? "Infinity" : "0";
            request.ContentType = "text/xml; charset=" + connection.ConnectionSetting.ContentEncoding.WebName;

            // The body is built first so Content-Length can be sent: Mono sends a buffered LOCK
            // body without it, and the server then takes the request for a lock refresh.
            using (Stream stream = new MemoryStream())
            {
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Encoding = connection.ConnectionSetting.ContentEncoding;
                using (XmlWriter writer = XmlWriter.Create(stream, setting))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("d", "lockinfo", "DAV:");
                    writer.WriteStartElement("lockscope", "DAV:");
                    // The scope element is the LockScope name in lower case, so the enum names
                    // must match the DAV element names.
                    writer.WriteStartElement(lockScope.ToString().ToLower(), "DAV:");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement("locktype", "DAV:");
                    writer.WriteStartElement("write", "DAV:");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    // owner is written as element text, so XmlWriter escapes characters such as
                    // '<' and '&'.
                    writer.WriteElementString("owner", "DAV:", owner);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                // ToArray runs after the writer's using block has flushed all buffered XML into
                // the MemoryStream, so the body and its Content-Length are complete.
                byte[] body = ((MemoryStream)stream).ToArray();
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(body, 0, body.Length);
            }

            // An error status makes GetResponse throw WebException, so lockToken is only replaced
            // after a successful lock.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        // LockExtractor reads the returned lock description, and its token is kept
                        // for Unlock.
                        LockInfo info = new LockExtractor(reader, false).Lock;
                        lockToken = info.LockToken;
                        return info;
                    }
                }
            }
        }

        /// <summary>
        /// 判断一个文件或文件夹是否存在
        /// </summary>
        /// <param name="name">文件名或文件夹名</param>
        /// <param name="isFolder">是否是文件夹</param>
        /// <returns>文件或文件夹是否存在</returns>
        public bool Exist(string name, bool isFolder)
        {
            Uri root;
            // Both the base URL and location get a trailing separator before resolution. Without
            // it, standard URI resolution replaces the last segment instead of going inside it:
            // base ".../Tasks" plus "x" gives ".../x" rather than ".../Tasks/x".
            if (Uri.TryCreate(new Uri(connection.ConnectionSetting.URL.AppendPathSeparatorChar()), location.AppendPathSeparatorChar(), out root))
            {
                // Folders are probed with a trailing separator and files without one.
                string path = isFolder ? name.AppendPathSeparatorChar() : name;
                Uri target;
                if (Uri.TryCreate(root, path, out target))
                {
                    try
                    {
                        WebDavExtractor extractor = WebDavExtractor.Extract(connection, target.ToString(), ExtractType.SPECIFY);
                        // A response whose parser is null counts as absent.
                        return extractor.ResponseParser != null;
                    }
                    catch (WebException ex)
                    {
                        HttpWebResponse response = ex.Response as HttpWebResponse;
                        // A 404 is the normal answer for a missing item and is not logged. Any
                        // other HTTP error, or a failure with no response, is logged, and all of
                        // them fall through to false.
                        if (response == null || response.StatusCode != HttpStatusCode.NotFound)
                        {
                            LogManager.Logger.Error(ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(ex);
                    }
                }
            }

            // This is also reached when either URI cannot be built, so false means "missing or not
            // checkable", not only missing.
            return false;
        }

        /// <summary>
        /// 删除当前文件或文件夹
        /// </summary>
        public void Delete()
        {
            HttpWebRequest request = connection.CreateRequest(location);
            request.Method = "DELETE";
            // Zero bytes are written, so the DELETE carries an empty body.
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(new byte[0], 0, 0);
            }
            // The response is only disposed. An error status surfaces as the WebException thrown
            // by GetResponse.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
            }
        }

        /// <summary>
        /// 解锁当前文件或文件夹。
        /// </summary>
        public void Unlock()
        {
            HttpWebRequest request = connection.CreateRequest(location);
            // Needs a prior Lock on this same instance; while lockToken is still null the header
            // below is sent as "<>".
            request.Method = "UNLOCK";
            // The server needs the token of the lock to release, as its LOCK answer gave it.
            request.Headers["Lock-Token"] = "<" + lockToken + ">";
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(new byte[0], 0, 0);
            }
            // As in Delete, a failure surfaces as a WebException from GetResponse.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
            }
        }

        /// <summary>
        /// 当前文件或文件夹被锁定情况。当信息为空时代表为解锁状态。
        /// </summary>
        public LockInfo ActiveLock
        {
            // Each read queries the server again; nothing is cached.
            get
            {
                ResponseExtractor e = WebDavExtractor.Extract(connection, this.location, ExtractType.SPECIFY).ResponseParser;
                foreach (PropertyExtractor property in e.properties)
                {
                    // Only the entry for this exact location is inspected, compared
                    // case-insensitively, so entries for other resources are ignored.
                    if (string.Compare(property.location, this.location, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        foreach (ElementExtractor elem in property.Elements)
                        {
                            // The first element carrying a lock wins. If no lock is found, null is
                            // returned, which means unlocked.
                            if (elem.Lock != null) return elem.Lock;
                        }
                    }
                }

                return null;
            }
        }
        public string Href
        {
            get { return location; }
        }

        /// <summary>
        /// 当前文件或文件夹被锁定情况。当信息为空时代表为解锁状态。
        /// </summary>
        public LockInfo GetActiveLock()
        {
            // Same as ActiveLock, including the server round trip on every call.
            return ActiveLock;
        }

        /// <summary>
        /// 获取父文件夹信息
        /// </summary>
        /// <returns>父文件夹</returns>
        public IFolder GetParent()
        {
            // At the root the resource is its own parent. The as-cast yields null if this resource
            // is not an IFolder.
            if (isRoot()) return this as IFolder;
            else
            {
                // Drops the last character and keeps everything up to and including the last
                // remaining '/'. For example, "/dav/A/B/" becomes "/dav/A/B", the last '/' is at
                // index 6, and the parent is "/dav/A/". A file "/dav/A/f.txt" gives the same
                // parent.
                string parent = location.Remove(location.Length - 1, 1);
                int i = parent.LastIndexOf("/") + 1;
                parent = location.Substring(0, i);
                WebDavExtractor extractor = WebDavExtractor.Extract(connection, parent, ExtractType.SPECIFY);
                // Only the first property entry is turned into the returned folder. If there are
                // no entries, the method returns null.
                foreach (PropertyExtractor property in extractor.ResponseParser.properties)
                {
                    return FolderImpl.GetFolder(connection, property);
                }
                return null;
            }
        }
        private bool isRoot()
        {
            // A missing trailing '/' is added before an exact, case-sensitive comparison with
            // Root. So "/dav" and "/dav/" both match a Root of "/dav/", but "/DAV/" does not.
            string loc = location;
            if (!location.EndsWith("/"))
            {
                loc = location + "/";
            }

            return loc == connection.ConnectionSetting.Root;
        }

        public void CopyTo(IFolder destination, string destinationName, bool deep, bool overwrite)
        {
            Operate(destination, destinationName, deep, overwrite, Operation.COPY);
        }

        public void MoveTo(IFolder destination, string destinationName, bool deep, bool overwrite)
        {
            Operate(destination, destinationName, deep, overwrite, Operation.MOVE);
        }

        private void Operate(IFolder destination, string destinationName, bool deep, bool overwrite, Operation operation)
        {
            HttpWebRequest request = connection.CreateRequest(location);
            // COPY and MOVE share everything except the method name.
            request.Method = operation == Operation.COPY ? "COPY" : "MOVE";
            request.ContentType = "text/xml; charset=" + connection.ConnectionSetting.ContentEncoding.WebName;

            // Only these eight characters are percent-encoded; for example, "a b+c" becomes
            // "a%20b%2Bc". '%' itself is never replaced, so no character is encoded twice, and
            // every other character passes through unchanged.
            string encodedName = destinationName.Replace(" ", "%20").Replace("+", "%2B").Replace("&", "%26").Replace("#", "%23").Replace("$", "%24").Replace("~", "%7e").Replace("@", "%40").Replace("!", "%21");
            // The name is appended to the destination folder's Href, which gets a trailing
            // separator, and the result is resolved against the base URL to give the absolute
            // Destination URI.
            Uri target = new Uri(new Uri(connection.ConnectionSetting.URL.AppendPathSeparatorChar()), destination.Href.AppendPathSeparatorChar() + encodedName);
            request.Headers["Destination"] = target.AbsoluteUri;
            // With "F", an existing target makes the server refuse the request, and GetResponse
            // then throws.
            request.Headers["Overwrite"] = overwrite ? "T" : "F";
            request.Headers["Depth"] = deep ? "Infinity" : "0";

            using (Stream stream = request.GetRequestStream())
            {
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Encoding = connection.ConnectionSetting.ContentEncoding;
                using (XmlWriter writer = XmlWriter.Create(stream, setting))
                {
                    writer.WriteStartDocument();
                    // The propertybehavior body with keepalive "*" asks the server to carry all
                    // live properties over to the target.
                    writer.WriteStartElement("d", "propertybehavior", "DAV:");
                    writer.WriteElementString("keepalive", "DAV:", "*");
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
            }
        }

        /// <summary>
        /// Supplied by each concrete subclass.
        /// </summary>
        public abstract ItemType ItemType
        {
            get;
        }

        public abstract IResource[] Refresh();
    }
}
