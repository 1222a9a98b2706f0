namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the IndustryStats reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// Both count the let area of the running master contracts; a client without an industry
    /// gives a row with a null IndustryId.
    /// </summary>
    public static class IndustryStatsQueries
    {
        private const string LetContracts = @"
FROM MasterContract mc
JOIN Client c ON c.Id = mc.ClientId
JOIN Contract ct ON ct.MasterContractId = mc.Id
JOIN Space s ON s.Id = ct.SpaceId
JOIN Asset a ON a.Id = s.AssetId";

        // The running master contracts of the broker in the chosen assets, cities and markets.
        private const string RunningOfBroker = @"
WHERE " + ContractQueries.RunningMasterContract + @"
    AND (@brokerId IS NULL OR mc.BrokerId = @brokerId)
    AND (@AssetCond = 0 OR s.AssetId = ANY(@assetIds))
    AND (@CitiesCond = 0 OR a.City = ANY(@cities))
    AND (@MarketCond = 0 OR a.MarketId = ANY(@marketIds))";

        // The let area of each industry, named in the locale, in the chosen assets, cities and
        // markets.
        public const string IndustryAreaStats = @"
SELECT c.IndustryId, il.Value AS IndustryName, SUM(ct.RentableArea) AS RentableArea" + LetContracts + @"
LEFT JOIN IndustryLocale il ON il.IndustryId = c.IndustryId AND il.LocaleId = @localeId" + RunningOfBroker + @"
GROUP BY c.IndustryId, il.Value
ORDER BY RentableArea DESC, c.IndustryId";

        // The let area of each tenant, with its industry, in the same assets, cities and markets.
        public const string IndustryTenantAreaStats = @"
SELECT c.IndustryId, c.Id AS ClientId, c.Name AS ClientName, SUM(ct.RentableArea) AS RentableArea" + LetContracts + RunningOfBroker + @"
GROUP BY c.Id
ORDER BY RentableArea DESC, c.Id";
    }
}
