namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Asset reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetQueries
    {
        public const string AssetFiltered = "";
        public const string AssetFindByCriteria = "";
        public const string AssetFindByCriteriaWithStats = "";
        public const string AssetGetRanges = "";
        public const string AssetsGetGlobalStats = "";
        public const string GetAssetsLandlords = "";
        public const string GetCities = "";
    }
}
