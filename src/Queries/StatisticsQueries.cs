namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Statistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class StatisticsQueries
    {
        public const string GetActiveDealsGlobalStats = "";
        public const string GetDeadDealsGlobalStats = "";
        public const string GetExecutedDealsGlobalStats = "";
        // The tenants, master contracts and let area that the contract search finds with the same
        // filters; the master contract filters are the search's own (parameter names match
        // whatever their case).
        public const string GetTenantGlobalStats = @"
SELECT CAST(COUNT(DISTINCT mc.ClientId) AS int) AS TenantsCount, CAST(COUNT(DISTINCT mc.Id) AS int) AS MasterContractsCount,
    COALESCE(SUM(ct.RentableArea), 0) AS RentableArea
FROM MasterContract mc
JOIN Client c ON c.Id = mc.ClientId
LEFT JOIN Contract ct ON ct.MasterContractId = mc.Id
LEFT JOIN Space s ON s.Id = ct.SpaceId
LEFT JOIN Asset a ON a.Id = s.AssetId
WHERE (@brokerId IS NULL OR mc.BrokerId = @brokerId)" + ContractQueries.MasterContractFilter + @"
    AND (@filterByIndustryIds = 0 OR c.IndustryId = ANY(@industries))
    AND (@filterByAssetIds = 0 OR s.AssetId = ANY(@assetIds))
    AND (@filterByTowerIds = 0 OR s.AssetObjectId = ANY(@towers))
    AND (@filterBySpaceTypeIds = 0 OR ct.SpaceTypeId = ANY(@spaceTypes))
    AND (@filterByCityIds = 0 OR a.City = ANY(@cities))
    AND (@filterByMarketIds = 0 OR a.MarketId = ANY(@marketIds))
    AND (@inPlacePriceFrom IS NULL OR ct.SpaceMonthlyRentCostPerMeter >= @inPlacePriceFrom)
    AND (@inPlacePriceTo IS NULL OR ct.SpaceMonthlyRentCostPerMeter <= @inPlacePriceTo)";
    }
}
