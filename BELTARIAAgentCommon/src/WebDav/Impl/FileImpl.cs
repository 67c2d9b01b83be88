/*
 * Represents one remote WebDAV file and moves its bytes over HttpWebRequest. Static factories
 * either create an empty file with PUT or build an instance from a parsed property response. Reads
 * issue GET with an optional byte range, and writes issue PUT through a request stream whose
 * response is fetched afterwards. An instance keeps its latest request and at most one open
 * response. Name, Category, Version and Priority fall back to downloading and matching the file
 * text when their field is empty.
 */
namespace BELTARIA.Agent.Common.WebDav.Impl
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text.RegularExpressions;

    public class FileImpl : AbstractResource, IFile, IResource, IFileContent, IDisposable
    {
        private bool disposed;
        private long length;
        private string contentType;
        private string name;
        private string category;
        private string version;
        private string priority;
        /// <summary>
        /// Most recent request from GetReadStream or GetWriteStream. Upload calls GetResponse on it
        /// after closing the write stream, which completes the PUT.
        /// </summary>
        private HttpWebRequest request;
        /// <summary>
        /// Response behind the stream last returned by GetReadStream. CloseResponse closes it and
        /// resets the field, so a later read invalidates an earlier stream.
        /// </summary>
        private HttpWebResponse m_Response = null;

        public FileImpl(WebDavConnection connection, string location, string name, DateTime creation, DateTime modified)
            : base(connection, location, name, creation, modified)
        {
        }

        /// <summary>
        /// Queries only this location and returns a one-element array holding a fresh FileImpl
        /// built from the first property response. It returns an empty array when there is none,
        /// and this instance itself is not updated.
        /// </summary>
        public override IResource[] Refresh()
        {
            WebDavExtractor extactor = WebDavExtractor.Extract(this.connection, this.location, ExtractType.SPECIFY);

            foreach (var propResponse in extactor.ResponseParser.properties)
            {
                return new IResource[] { FileImpl.GetFile(this.connection, propResponse) };

            }
            return new IResource[] { };
        }

        /// <summary>
        /// Create a file.
        /// </summary>
        /// <param name="connection">Connection to remote server.</param>
        /// <param name="target">URL location.</param>
        /// <param name="contentType">Content-type header value.</param>
        /// <param name="length">Content-length header value.</param>
        /// <returns>Return an IFile instance or null.</returns>
        public static IFile CreateFile(WebDavConnection connection, string target, string contentType, long length)
        {
            HttpWebRequest request = connection.CreateRequest(target);
            request.Method = "PUT";
            request.ContentLength = length;
            request.ContentType = contentType;

            string content;
            WebDavExtractor extactor;
            using (Stream out_stream = request.GetRequestStream())
            {
                // Sends length zero bytes, at most Extensions.Long.MB per write. The loop
                // subtracts the buffer size each round and the last write takes only what is left.
                // With length 0 the buffer is empty and nothing is written.
                byte[] zeros = new byte[(int)Math.Min(length, Extensions.Long.MB)];
                for (long left = length; left > 0; left -= zeros.Length)
                {
                    out_stream.Write(zeros, 0, (int)Math.Min(left, zeros.Length));
                }
            }

            // Reading the whole reply completes the PUT. A failure status raises WebException from
            // GetResponse before any lookup.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                using (Stream res_stream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(res_stream, WebDavUtility.GetEncoding(response.Headers, response.CharacterSet)))
                    {
                        content = reader.ReadToEnd();
                    }
                }

            }
            Console.Write("content:" + content);
            // The new file's metadata comes from a second query on target. The first property
            // response wins, and null is returned if there is none.
            extactor = WebDavExtractor.Extract(connection, target, ExtractType.SPECIFY);
            foreach (var propResponse in extactor.ResponseParser.properties)
            {
                return FileImpl.GetFile(connection, propResponse);
            }

            return null;
        }

        /// <summary>
        /// Get a file.
        /// </summary>
        /// <param name="connection">Connection to remote server.</param>
        /// <returns>Return an IFile instance or null.</returns>
        public static IFile GetFile(WebDavConnection connection, PropertyExtractor extractor)
        {
            // Metadata comes from the last element whose ItemType is Resource, since later ones
            // overwrite earlier ones. Values with no match stay MinValue, zero or null.
            string name = null;
            DateTime creation = DateTime.MinValue;
            DateTime modified = DateTime.MinValue;
            long length = 0;
            string content_type = null;
            foreach (ElementExtractor ele in extractor.Elements)
            {
                if (ele.ItemType == ItemType.Resource)
                {
                    name = ele.DisplayName;
                    creation = ele.CreationTime;
                    modified = ele.LastModified;
                    length = ele.Length;
                    content_type = ele.ContentType;
                }
            }

            // Without a display name the last path segment is used: "/dav/reports/a.xml/" trims to
            // "/dav/reports/a.xml" and yields "a.xml". A location with no '/' is used whole, since
            // LastIndexOf gives -1.
            if (string.IsNullOrEmpty(name))
            {
                string location = extractor.location.TrimEnd(new[] { '/' });
                name = location.Substring(location.LastIndexOf('/') + 1);
            }

            FileImpl file = new FileImpl(connection, extractor.location, name, creation, modified);
            file.length = length;
            file.contentType = content_type;
            return file;
        }
        private void CloseResponse()
        {
            if (m_Response != null)
            {
                m_Response.Close();
                m_Response = null;
            }
        }

        #region IFile Members

        public Stream GetReadStream()
        {
            return GetReadStream(-1, -1);
        }

        /// <summary>
        /// Sends GET with header Translate set to f. A range is added only when startIndex is not
        /// -1 and count is positive, so GetReadStream() fetches the whole file.
        /// </summary>
        public Stream GetReadStream(long startIndex, long count)
        {
            this.request = connection.CreateRequest(location);
            this.request.Method = "GET";
            this.request.Headers["Translate"] = "f";
            if ((startIndex != -1) && (count > 0))
            {
                // The end is inclusive: startIndex 100 and count 50 request bytes 100 to 149.
                long endIndex = startIndex + count - 1;
                if (startIndex < Int32.MaxValue && endIndex < Int32.MaxValue)
                {
                    this.request.AddRange((int)startIndex, (int)endIndex);
                }
                else
                {
                    // Bounds beyond int range go through the non-public AddRange overload that
                    // takes the unit and both bounds as strings, formatted with the invariant
                    // culture.
                    object[] paramiters = new object[] { "bytes", startIndex.ToString(NumberFormatInfo.InvariantInfo), endIndex.ToString(NumberFormatInfo.InvariantInfo) };
                    typeof(HttpWebRequest).InvokeMember("AddRange", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, this.request, paramiters);
                }

            }
            // Closes any earlier response first so the instance holds only one. A stream returned
            // by a previous call stops working.
            CloseResponse();
            this.m_Response = this.request.GetResponse() as HttpWebResponse;
            return this.m_Response.GetResponseStream();
        }

        public Stream GetWriteStream(long contentLength)
        {
            return GetWriteStream(null, contentLength);
        }

        /// <summary>
        /// Only prepares the PUT and hands back the body stream. Exactly contentLength bytes must
        /// be written before the response is requested, as Upload does.
        /// </summary>
        public Stream GetWriteStream(string contentType, long contentLength)
        {
            HttpWebRequest req = connection.CreateRequest(location);
            req.Method = "PUT";
            req.ContentLength = contentLength;
            req.ContentType = contentType;
            this.request = req;
            return req.GetRequestStream();
        }

        public void Download(string filename)
        {
            // The local file is created or truncated before the request is made, so a failed GET
            // leaves it in place, possibly empty.
            FileInfo f = new FileInfo(filename);
            using (FileStream fs = f.Open(FileMode.Create, FileAccess.Write))
            {
                try
                {
                    using (Stream stream = this.GetReadStream())
                    {
                        int size = 0;
                        int new_size = 1024 * 1024;
                        byte[] buffer = new byte[new_size];
                        // Copies in 1 MiB blocks until Read returns zero. The finally block then
                        // closes the response held in m_Response.
                        while ((size = stream.Read(buffer, 0, new_size)) > 0)
                        {
                            fs.Write(buffer, 0, size);
                        }
                    }
                }
                finally
                {
                    CloseResponse();
                }
            }
        }

        public void Upload(string filename)
        {
            FileInfo f = new FileInfo(filename);
            // The content length is the local file size, so the copy loop must send the whole file
            // for the request to complete.
            using (Stream stream = this.GetWriteStream(f.Length))
            {
                using (FileStream fs = f.OpenRead())
                {
                    int size = 0;
                    int new_size = 1024 * 1024;
                    byte[] buffer = new byte[new_size];
                    while ((size = fs.Read(buffer, 0, new_size)) > 0)
                    {
                        stream.Write(buffer, 0, size);
                    }
                }
            }
            // Called after the request stream is disposed; it sends the request and waits for the
            // reply, which the empty block only disposes. An error status surfaces as
            // WebException.
            using (HttpWebResponse resp = this.request.GetResponse() as HttpWebResponse)
            {
            }
        }
        public void Upload(Stream content)
        {
            // Uses content.Length, so content needs a known length and should sit at its start,
            // because reading begins at its current Position.
            using (Stream stream = this.GetWriteStream(content.Length))
            {
                int size = 0;
                int new_size = 1024 * 1024;
                byte[] buffer = new byte[new_size];
                while ((size = content.Read(buffer, 0, new_size)) > 0)
                {
                    stream.Write(buffer, 0, size);
                }
            }
            using (HttpWebResponse resp = this.request.GetResponse() as HttpWebResponse)
            {
            }
        }
        #endregion

        #region IResource Members

        public override ItemType ItemType
        {
            get { return ItemType.Resource; }
        }

        public long ContentLength
        {
            get { return this.length; }
        }

        public string ContentType
        {
            get { return this.contentType; }
        }
        /// <summary>
        /// Get the name of File, using the regex to 
        /// match the content of file
        /// </summary>
        public string Name
        {
            get
            {
                // A cached or factory-given name returns at once. Otherwise the whole file is read
                // through GetReadStream to find it.
                if (!string.IsNullOrEmpty(this.name))
                    return this.name;
                //use stream to match the content of file
                using (Stream stream = this.GetReadStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string content = reader.ReadToEnd();
                        // Matches <Name><![CDATA[...]]></Name> ignoring case. '.' does not cross
                        // line breaks and '*' is greedy, so the capture stays on one line and runs
                        // to that line's last closing tag. With no match the field stays empty and
                        // the next call downloads again.
                        Regex regex = new Regex("\\<Name\\>\\<!\\[CDATA\\[(?<name>.*)\\]\\]\\>\\</Name\\>", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                        Match match = regex.Match(content);
                        if (match.Success)
                        {
                            name = match.Groups["name"].Value;
                        }
                    }
                }
                return name;
            }
        }
        /// <summary>
        /// Get the Category of File, using the regex to 
        /// match the content of file
        /// </summary>
        public string Category
        {
            get
            {
                if (!string.IsNullOrEmpty(this.category))
                    return this.category;
                //use stream to match the content of file
                using (Stream stream = this.GetReadStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string content = reader.ReadToEnd();
                        // Same approach as Name but without a CDATA wrapper; the first matching
                        // line wins.
                        Regex regex = new Regex("\\<Category\\>(?<category>.*)\\</Category\\>", RegexOptions.IgnoreCase);
                        Match match = regex.Match(content);
                        if (match.Success)
                        {
                            category = match.Groups["category"].Value;
                        }
                    }
                }
                return category;
            }
        }
        /// <summary>
        /// Get the version of File, using the regex to 
        /// match the content of file
        /// </summary>
        public string Version
        {
            get
            {
                if (!string.IsNullOrEmpty(this.version))
                    return this.version;
                //use stream to match the content of file
                using (Stream stream = this.GetReadStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string content = reader.ReadToEnd();
                        // Version and Priority follow the same pattern. Each getter makes its own
                        // GET, so reading all four uncached values downloads the file up to four
                        // times.
                        Regex regex = new Regex("\\<Version\\>(?<version>.*)\\</Version\\>", RegexOptions.IgnoreCase);
                        Match match = regex.Match(content);
                        if (match.Success)
                        {
                            version = match.Groups["version"].Value;
                        }
                    }
                }
                return version;
            }
        }
        /// <summary>
        /// Get the priority of File, using the regex to 
        /// match the content of file
        /// </summary>
        public string Priority
        {
            get
            {
                if (!string.IsNullOrEmpty(this.priority))
                    return this.priority;
                //use stream to match the content of file
                using (Stream stream = this.GetReadStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string content = reader.ReadToEnd();
                        Regex regex = new Regex("\\<Priority\\>(?<priority>.*)\\</Priority\\>", RegexOptions.IgnoreCase);
                        Match match = regex.Match(content);
                        if (match.Success)
                        {
                            priority = match.Groups["priority"].Value;
                        }
                    }
                }
                return priority;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Closes the response directly and then again through DisposeManagedResources. The second
        /// close does nothing because CloseResponse nulls the field.
        /// </summary>
        public void Dispose()
        {
            CloseResponse();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops. Managed cleanup runs only when
        /// disposing is true, so the finalizer path reaches only DisposeUnmanagedResources.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    DisposeManagedResources();
                }
                DisposeUnmanagedResources();
                this.disposed = true;
            }
        }

        protected virtual void DisposeManagedResources()
        {
            CloseResponse();
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }

        ~FileImpl()
        {
            Dispose(false);
        }
        #endregion
    }
}
