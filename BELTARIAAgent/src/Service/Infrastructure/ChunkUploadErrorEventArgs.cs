using System;
 
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Provides data for the ChunkUploadError event.
    /// </summary>
    public class ChunkUploadErrorEventArgs : System.EventArgs
    {
        #region private variables
        private System.Exception exception;
        private CurContentEntity content;
        #endregion

       
        #region Public Properties

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public System.Exception Exception
        {
            get { return exception; }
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
        /// Initializes a new instance of the <see cref="ChunkUploadErrorEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="content">The content.</param>
        public ChunkUploadErrorEventArgs(System.Exception exception, CurContentEntity content)
        {
            // The exception is kept as given, without a null check or wrapping, so handlers see
            // its original type and stack trace.
            this.exception = exception;
            // Both fields are set only in this constructor, so the data stays fixed for every
            // handler.
            this.content = content;
        }      
        #endregion
    }
}
