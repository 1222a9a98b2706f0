namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the SpaceStatistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class SpaceStatisticsQueries
    {
        public const string SpaceGetStatistics = "";
    }
}
