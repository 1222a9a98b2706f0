namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the SpaceAvailabilityStats reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class SpaceAvailabilityStatsQueries
    {
        public const string GetAvailabilityStats = "";
        public const string UpdateStats = "";
        public const string UpdateTotalAreaStats = "";
        public const string UpdateTotalAvailabilityStats = "";
    }
}
