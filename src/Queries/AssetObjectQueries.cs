namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the AssetObject reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetObjectQueries
    {
        public const string AssetObjectFindByMarketsAndType = "";
        public const string AssetObjectsGetAvailableIdsByBrokerId = "";
        public const string AssetObjectsGetVisibleByBrokerId = "";
    }
}
