using System; 
  
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Provides data for the ChunkUploadProgress event.
    /// </summary>
    public class ChunkUploadProgressEventArgs: System.EventArgs
    {
        #region private variables
        private long totalBytes;
        private long uploadBytes;
        private CurContentEntity content;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets current attachment file total bytes.
        /// </summary>
        public long TotalBytes
        {
            get { return totalBytes; }
        }

        /// <summary>
        /// Gets current attachment file upload bytes.
        /// </summary>
        public long UploadBytes
        {
            get { return uploadBytes; }
        }

     
        /// <summary>
        /// Gets the content.
        /// </summary>
        public CurContentEntity Content
        {
            get { return content; }
        }
        #endregion

        #region Init
        /// <summary>
        /// Initializes a new instance of the <see cref="ChunkUploadProgressEventArgs"/> class.
        /// </summary>
        /// <param name="totalBytes">The total bytes.</param>
        /// <param name="uploadBytes">The upload bytes.</param>
        /// <param name="content">The content.</param>
        public ChunkUploadProgressEventArgs(long totalBytes, long uploadBytes, CurContentEntity content)
        {
            // No check ties the two counts together. uploadBytes is not clamped to totalBytes, and
            // totalBytes may be zero, so a handler working out a percentage must guard the
            // division. For example, 512 of 2048 bytes gives 25 percent.
            this.totalBytes = totalBytes;
            this.uploadBytes = uploadBytes;
            this.content = content;
        }

        #endregion
    }

}
