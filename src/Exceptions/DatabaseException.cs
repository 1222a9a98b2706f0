using System;

namespace Melvanex.DataAccess.Exceptions
{
    /// <summary>
    /// A failure inside a repository's database work, with the original exception inside.
    /// </summary>
    public class DatabaseException : Exception
    {
        public DatabaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
