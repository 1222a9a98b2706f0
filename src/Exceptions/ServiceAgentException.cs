using System;

namespace Melvanex.DataAccess.Exceptions
{
    /// <summary>
    /// A failure inside a service agent's call to an outside service, with the original exception
    /// inside.
    /// </summary>
    public class ServiceAgentException : Exception
    {
        public ServiceAgentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
