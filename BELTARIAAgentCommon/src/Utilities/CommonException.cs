using System;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Extended class for ApplicationException
    /// </summary>
    public class CommonException : ApplicationException
    {
        /// <summary>
        /// CommonException
        /// </summary>
        public CommonException() : this("RSP Common exception") { }

        /// <summary>
        /// CommonException with string
        /// </summary>
        /// <param name="message">string to initialize the object</param>
        public CommonException(string message) : base(message) { }

        /// <summary>
        /// CommonException with inner exception
        /// </summary>
        /// <param name="message">string to initialize the object</param>
        /// <param name="innerException">innerException to initialize the object</param>
        public CommonException(string message, Exception innerException) : base(message, innerException) { }
    }
}
