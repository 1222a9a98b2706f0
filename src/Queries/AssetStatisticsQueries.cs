namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the AssetStatistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetStatisticsQueries
    {
        public const string AssetGetExtendedStatistics = "";
        public const string AssetGetStatistics = "";
    }
}
