using System;
using System.IO;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Defines the properties for working with a resource that supports content such as a file.
    /// </summary>
    public interface IFileContent : IResource
    {        
        /// <summary>
        /// Gets the <see cref="System.IO.Stream"/> object for reading the content of a resource
        /// which has content.
        /// </summary>
        Stream GetReadStream();               

        /// <summary>
        /// Gets a specific portion of the content of a resource
        /// </summary>
        Stream GetReadStream(Int64 startIndex, Int64 count);        

        /// <summary>
        /// Gets a <see cref="System.IO.Stream"/> object for writing to the resource.
        /// </summary>
        Stream GetWriteStream(Int64 contentLength);

        /// <summary>
        /// Gets a <see cref="System.IO.Stream"/> object for uploading a file.
        /// </summary>
        Stream GetWriteStream(String contentType, Int64 contentLength);

        /// <summary>
        /// Retrieves the contents from the server and places them in the local file
        /// </summary>
        /// <param name="filename"></param>
        void Download(String filename);
        
        /// <summary>
        /// Copy the contents of the file to the specified filename
        /// </summary>
        void Upload(String filename);

        /// <summary>
        /// Uploads straight from a stream; the length must come from the stream itself.
        /// </summary>
        void Upload(Stream content);
        /// <summary>        /// Gets the content length of the resource.        /// </summary>
        Int64 ContentLength { get; }

        /// <summary>
        /// Gets the content type of the resource.
        /// </summary>
        String ContentType { get; }
    }   
}
