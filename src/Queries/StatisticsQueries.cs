namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Statistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class StatisticsQueries
    {
        // The count and area of the deals that match the filters and the condition appended.
        private const string DealsGlobalStats = @"SELECT COUNT(*)::int AS DealsCount, COALESCE(SUM(" + DealQueries.Area + @"), 0) AS TotalArea
FROM Deal d JOIN Client c ON c.Id = d.ClientId
WHERE " + DealQueries.BrokerFilter + " AND (@filterBySpaceTypes = 0 OR " + DealQueries.SpaceTypeMatch + @")
    AND (@filterByIndustries = 0 OR c.IndustryId = ANY(@industries)) AND " + DealQueries.AreaFilter + @"
    AND (@filterByAssetIds = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.Id = ANY(@assetIds)))
    AND (@filterByCities = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.City = ANY(@cities)))
    AND (@filterByMarketIds = 0 OR EXISTS (SELECT 1 FROM DealMarket dm WHERE dm.DealId = d.Id AND dm.MarketId = ANY(@marketIds)))
    AND (@filterByLeadUserIds = 0 OR d.LeadUserId = ANY(@leadUserIds))
    AND (@filterByDealTypes = 0 OR d.DealTypeId = ANY(@dealTypes))
    AND ";

        // Live deals not yet executed.
        public const string GetActiveDealsGlobalStats = DealsGlobalStats + "d.DateDead IS NULL AND d.DealStageId <> 5";
        public const string GetDeadDealsGlobalStats = DealsGlobalStats + "d.DateDead IS NOT NULL";
        public const string GetExecutedDealsGlobalStats = DealsGlobalStats + "d.DateDead IS NULL AND d.DealStageId = 5";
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
