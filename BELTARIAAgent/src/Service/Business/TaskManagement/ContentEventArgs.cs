/*
 * Event argument types for content upload notifications: a base class carries the content entity,
 * and three subclasses signal completion, change and error. The error variant adds the exception
 * and a numeric error code.
 */
using System;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    public class ContentUploadProgressEventArgs : EventArgs
    {
        readonly CurContentEntity content = null;
        public CurContentEntity Content { get { return this.content; } }

        public ContentUploadProgressEventArgs(CurContentEntity content)
        {
            this.content = content;
        }
    }

    /// <summary>
    /// Adds no data of its own and reuses Content from the base, so handlers tell completion apart
    /// from progress only by the argument type.
    /// </summary>
    public class ContentUploadCompleteEventArgs : ContentUploadProgressEventArgs
    {
        public ContentUploadCompleteEventArgs(CurContentEntity content)
            :base(content)
        {

        }
    }

    public class ContentChangeEventArgs : ContentUploadProgressEventArgs
    {
        public ContentChangeEventArgs(CurContentEntity content)
            : base(content)
        {

        }
    }

    public class ContentUploadErrorEventArgs : ContentUploadProgressEventArgs
    {
        private Exception exception;
        public Exception Exception { get { return this.exception; } }

        /// <summary>
        /// The initializer is overwritten by the only constructor, so ErrorCode always holds the
        /// value the caller passed in.
        /// </summary>
        private int erorCode = 614;
        public int ErrorCode { get { return this.erorCode; } }

        public ContentUploadErrorEventArgs(CurContentEntity content, Exception exception, int erorCode)
            : base(content)
        {
            this.exception = exception;
            this.erorCode = erorCode;
        }


    }
}
