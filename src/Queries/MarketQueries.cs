namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Market reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class MarketQueries
    {
        // False while an asset or a deal uses the market.
        public const string CheckIsPossibleToDelete = @"
SELECT NOT EXISTS (SELECT 1 FROM Asset WHERE MarketId = @MarketId)
   AND NOT EXISTS (SELECT 1 FROM DealMarket WHERE MarketId = @MarketId)";

        // The markets of assets; a null broker means every broker's assets.
        public const string GetAssetMarkets = @"
SELECT m.Id, m.Name FROM Market m
WHERE EXISTS (SELECT 1 FROM Asset a WHERE a.MarketId = m.Id AND (@brokerId IS NULL OR a.BrokerId = @brokerId))
ORDER BY m.Name, m.Id";

        // Markets whose name contains the text, by name; a null maxResults (LIMIT NULL) takes all.
        public const string MarketSearch = @"
SELECT Id, Name FROM Market
WHERE @searchString IS NULL OR Name ILIKE '%' || @searchString || '%'
ORDER BY Name, Id
LIMIT @maxResults";
    }
}
