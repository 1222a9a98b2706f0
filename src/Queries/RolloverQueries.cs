namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Rollover reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class RolloverQueries
    {
        public const string GetRolloverStats = "";
        public const string GetRolloverStatsDetails = "";
    }
}
