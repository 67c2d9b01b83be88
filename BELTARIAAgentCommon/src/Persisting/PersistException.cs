/*
 * Exception type the persistence providers throw for bad arguments and for wrapped data-access
 * failures; the parameterless form supplies a default message.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Persisting
{
    public class PersistException : CommonException
    {
        public PersistException()
            : this("RSP Common Persist Exception")
        {
        }

        public PersistException(string message)
            : base(message)
        {
        }

        public PersistException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
