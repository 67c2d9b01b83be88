/*
 * Exception type for failures while configuring or using logging, deriving from the shared
 * CommonException.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Logging
{
    public class LogException : CommonException
    {
        /// <summary>
        /// Without arguments it carries a fixed default message.
        /// </summary>
        public LogException()
            : this("BELTARIA Logger exception")
        {
        }

        public LogException(string message)
            : base(message)
        {
        }

        public LogException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
