/*
 * Represents a remote WebDAV folder and navigates its contents. Listings and lookups go through
 * WebDavExtractor, and each property response becomes a FileImpl or FolderImpl through their
 * static factories. GetChildren and GetChildrenRecursive call each other to walk subfolders depth
 * first, with one listing per folder. CreateFolder and GetFolder build absolute URIs from the
 * connection's base URL, while CreateFile and GetFile join paths as strings.
 */
namespace BELTARIA.Agent.Common.WebDav.Impl
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using BELTARIA.Agent.Common.Extensions;

    public class FolderImpl : AbstractResource, IFolder, IResource
    {
        internal FolderImpl(WebDavConnection connection, string location, string name, DateTime creation, DateTime modified)
            : base(connection, location, name, creation, modified)
        {

        }


        #region IFolder Members

        public IFile CreateFile(string name)
        {
            string target = location;
            if (!location.EndsWith("/"))
                target = location + "/";

            target += name;
            // Joins with one '/', so location "/docs" and name "a.txt" give "/docs/a.txt". It then
            // PUTs an empty body with an empty content type.
            return FileImpl.CreateFile(this.connection, target, "", 0);
        }

        public IResource[] GetChildren(bool recursive)
        {
            List<IResource> children_list = new List<IResource>();
            ResponseExtractor extactor = WebDavExtractor.Extract(this.connection, this.location, ExtractType.LIST).ResponseParser;
            foreach (PropertyExtractor response in extactor.properties)
            {
                IResource resource = null;
                switch (WebDavUtility.GetType(response))
                {
                    case ItemType.Folder:
                        // The listing contains the folder itself, and that entry is skipped by a
                        // case-insensitive match of locations.
                        if (string.Compare(response.location, this.location, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            continue;
                        }
                        resource = FolderImpl.GetFolder(this.connection, response);
                        // With recursive set, a subfolder's whole subtree is added before the
                        // subfolder itself, so descendants come ahead of their parent in the
                        // result.
                        if (recursive)
                        {
                            IResource[] folder_children = ((FolderImpl)resource).GetChildrenRecursive();
                            children_list.AddRange(folder_children);
                        }
                        break;
                    case ItemType.Resource:
                        resource = FileImpl.GetFile(this.connection, response);
                        break;
                }
                children_list.Add(resource);
            }
            return children_list.ToArray();
        }

        /// <summary>
        /// Unlike GetChildren(true), skips the self entry for any type. It calls GetChildren(true)
        /// on each subfolder, and that call comes back here for the next level.
        /// </summary>
        public IResource[] GetChildrenRecursive()
        {
            List<IResource> item_list = new List<IResource>();
            ResponseExtractor extactor = WebDavExtractor.Extract(this.connection, this.location, ExtractType.LIST).ResponseParser;
            foreach (PropertyExtractor response in extactor.properties)
            {
                IResource resource = null;
                IResource[] children = null;
                if (string.Compare(response.location, this.location, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    continue;
                }
                switch (WebDavUtility.GetType(response))
                {
                    case ItemType.Folder:
                        resource = FolderImpl.GetFolder(connection, response);
                        children = ((FolderImpl)resource).GetChildren(true);
                        if (children != null && children.Length > 0)
                        {
                            item_list.AddRange(children);
                        }
                        break;
                    case ItemType.Resource:
                        resource = FileImpl.GetFile(this.connection, response);
                        break;
                }
                item_list.Add(resource);
            }
            return item_list.ToArray();
        }

        public IFolder CreateFolder(string name)
        {
            Uri retUri = null;
            Uri connectionSettingUri = new Uri(this.connection.ConnectionSetting.URL.AppendPathSeparatorChar());
            bool ret = true;
            // The root location "/" uses the base URL as is. Any other location is resolved
            // against it with a trailing separator.
            if (this.location != System.IO.Path.AltDirectorySeparatorChar.ToString())
            {
                ret = Uri.TryCreate(connectionSettingUri, this.location.AppendPathSeparatorChar(), out retUri);
            }
            else
            {
                retUri = connectionSettingUri;
            }
            if (ret)
            {
                Uri retUri2 = null;
                if (Uri.TryCreate(retUri, name.AppendPathSeparatorChar(), out retUri2))
                {
                    HttpWebRequest request = connection.CreateRequest(retUri2.ToString());
                    request.Method = "MKCOL";
                    // MKCOL is sent with an empty body and the reply is only disposed. A failure
                    // status throws WebException before GetFolder runs.
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(new byte[] { }, 0, 0);
                    }
                    using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                    {
                    }
                    // The new folder is looked up again by name to return its server metadata.
                    // Null comes back if the URI cannot be formed or the lookup finds nothing.
                    return GetFolder(name);
                }
            }
            return null;
        }
        #endregion

        public override ItemType ItemType
        {
            get { return ItemType.Folder; }
        }

        /// <summary>
        /// Returns the direct children, not a refreshed copy of this folder.
        /// </summary>
        public override IResource[] Refresh()
        {
            return this.GetChildren(false);
        }

        public IFolder GetFolder(string name)
        {
            Uri connectionSettingUri = new Uri(this.connection.ConnectionSetting.URL.AppendPathSeparatorChar());
            Uri rootUri;
            if (this.location != System.IO.Path.AltDirectorySeparatorChar.ToString())
            {
                Uri.TryCreate(connectionSettingUri, this.location.AppendPathSeparatorChar(), out rootUri);
            }
            else
            {
                rootUri = connectionSettingUri;
            }

            Uri retUri = null;
            bool ret = Uri.TryCreate(rootUri, name.AppendPathSeparatorChar(), out retUri);
            if (ret)
            {
                // Only the first property response is used, and an empty result gives null.
                WebDavExtractor extactor = WebDavExtractor.Extract(connection, retUri.ToString(), ExtractType.SPECIFY);
                foreach (PropertyExtractor response in extactor.ResponseParser.properties)
                {
                    return FolderImpl.GetFolder(connection, response);
                }
            }
            return null;
        }

        public IFile GetFile(string name)
        {
            string target = location;
            if (!location.EndsWith("/"))
                target = location + "/";

            target += name;
            // Concatenates the path the same way as CreateFile and returns the first matching
            // response as a file, or null.
            WebDavExtractor extactor = WebDavExtractor.Extract(connection, target, ExtractType.SPECIFY);
            foreach (PropertyExtractor response in extactor.ResponseParser.properties)
            {
                return FileImpl.GetFile(connection, response);
            }
            return null;
        }

        public static IFolder GetFolder(WebDavConnection connection, PropertyExtractor extractor)
        {
            string name = null;
            DateTime creation = DateTime.MinValue;
            DateTime modified = DateTime.MinValue;
            foreach (ElementExtractor ele in extractor.Elements)
            {
                // The last Folder element's values win. The name falls back to the final path
                // segment, as in FileImpl.GetFile.
                if (ele.ItemType == ItemType.Folder)
                {
                    name = ele.DisplayName;
                    creation = ele.CreationTime;
                    modified = ele.LastModified;
                }
            }

            if (string.IsNullOrEmpty(name))
            {
                string location = extractor.location.TrimEnd(new[] { '/' });
                name = location.Substring(location.LastIndexOf('/') + 1);
            }

            return new FolderImpl(connection, extractor.location, name, creation, modified);
        }

    }
}
