using System; 
 
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Provides data for the ChunkUploadComplete event.
    /// </summary>
    public class ChunkUploadCompleteEventArgs : System.EventArgs
    {
        #region private variables
      
        private bool successful;     
        private CurContentEntity content;
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Gets a value indicating whether this <see cref="ChunkUploadCompleteEventArgs"/> is successful.
        /// </summary>
        /// <value><c>true</c> if successful; otherwise, <c>false</c>.</value>
        public bool Successful
        {
            get { return successful; }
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
        /// Initializes a new instance of the <see cref="ChunkUploadCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="successful">if set to <c>true</c> [successful].</param>
        public ChunkUploadCompleteEventArgs(bool successful, CurContentEntity content)
        {
            // Set only here; the properties have no setters, so every handler of the event sees
            // the same outcome.
            this.successful = successful;
            // Content is kept as passed, without a null check, so handlers should allow for a null
            // entity.
            this.content = content;
        }
        #endregion
    }
}
