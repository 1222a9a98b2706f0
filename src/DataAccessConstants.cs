namespace Melvanex.DataAccess
{
    /// <summary>
    /// Names shared by the repositories.
    /// </summary>
    public static class DataAccessConstants
    {
        /// <summary>
        /// The connection string a repository uses when its caller names none.
        /// </summary>
        public const string DefaultConnectionName = "DefaultConnection";
    }
}
