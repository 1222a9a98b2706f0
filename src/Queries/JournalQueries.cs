namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Journal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class JournalQueries
    {
        public const string GatLastForEnittyIdAndEntityTypeId = "";
        public const string GetByEntityIdAndEntityType = "";
        public const string GetLastForDealsByClientId = "";
    }
}
