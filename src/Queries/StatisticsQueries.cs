namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Statistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class StatisticsQueries
    {
        public const string GetActiveDealsGlobalStats = "";
        public const string GetDeadDealsGlobalStats = "";
        public const string GetExecutedDealsGlobalStats = "";
        public const string GetTenantGlobalStats = "";
    }
}
