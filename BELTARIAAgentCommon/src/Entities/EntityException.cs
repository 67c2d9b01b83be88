/*
 * Exception for entity errors; the parameterless constructor supplies a fixed default message, and
 * the others forward to CommonException.
 */
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Entities
{
    public class EntityException : CommonException
	{
		public EntityException()
			: this("RSP Common Entity Exception")
		{
		}

		public EntityException(string message)
			: base(message)
		{
		}

		public EntityException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
