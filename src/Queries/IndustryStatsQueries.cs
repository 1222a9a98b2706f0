namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the IndustryStats reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class IndustryStatsQueries
    {
        public const string IndustryAreaStats = "";
        public const string IndustryTenantAreaStats = "";
    }
}
