namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Market reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class MarketQueries
    {
        public const string CheckIspossibleToDelete = "";
        public const string GetAssetMarkets = "";
        public const string MarketSearch = "";
    }
}
