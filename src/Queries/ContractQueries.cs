namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Contract reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// A master contract runs while it is not archived and has not ended (it may start later); it
    /// has ended once its EndsAt lies before today. @Status picks one of the three: 0 running,
    /// 1 ended, 2 archived. @SortDirection is 0 for ascending and 1 for descending.
    /// </summary>
    public static class ContractQueries
    {
        #region Shared parts

        internal const string RunningMasterContract =
            "NOT mc.IsArchived AND (mc.EndsAt IS NULL OR mc.EndsAt >= CURRENT_DATE)";

        // The master contract's own filters: status, expiry and start dates, and a name that
        // matches the client's name or the contract number. A null date comes untyped, hence
        // its cast.
        internal const string MasterContractFilter = @"
    AND CASE @Status WHEN 0 THEN " + RunningMasterContract + @"
        WHEN 1 THEN NOT mc.IsArchived AND mc.EndsAt < CURRENT_DATE
        WHEN 2 THEN mc.IsArchived END
    AND (@ExpirationFrom::timestamp IS NULL OR mc.EndsAt >= @ExpirationFrom)
    AND (@ExpirationTo::timestamp IS NULL OR mc.EndsAt <= @ExpirationTo)
    AND (@StartsFrom::timestamp IS NULL OR mc.StartsAt >= @StartsFrom)
    AND (@StartsTo::timestamp IS NULL OR mc.StartsAt <= @StartsTo)
    AND (@Name IS NULL OR c.Name ILIKE '%' || @Name || '%' OR mc.ContractNumber ILIKE '%' || @Name || '%')";

        // The filters on the contracts (ct) of a master contract (mc) of a client (c), on their
        // spaces (s): broker, industry, asset, tower, space type and rent per metre.
        private const string ContractFilter = @"
    AND (@BrokerId IS NULL OR mc.BrokerId = @BrokerId)
    AND (@IndustriesCond = 0 OR c.IndustryId = ANY(@Industries))
    AND (@AssetsCond = 0 OR s.AssetId = ANY(@AssetIds))
    AND (@TowersCond = 0 OR s.AssetObjectId = ANY(@Towers))
    AND (@SpaceTypesCond = 0 OR ct.SpaceTypeId = ANY(@SpaceTypes))
    AND (@PriceFrom IS NULL OR ct.SpaceMonthlyRentCostPerMeter >= @PriceFrom)
    AND (@PriceTo IS NULL OR ct.SpaceMonthlyRentCostPerMeter <= @PriceTo)";

        // One row a master contract, with the area, the area with a rent and the area-weighted rent
        // per metre (over those with a rent) of its contracts that pass the filters. The contracts
        // are left joined: a master contract without contracts is found until a filter on contracts
        // is switched on.
        private const string MasterContractsSelect = @"
SELECT mc.Id, mc.ClientId, c.Name AS ClientName, c.IndustryId, mc.ContractNumber, mc.StartsAt,
    mc.EndsAt, mc.IsArchived, CAST(COUNT(ct.Id) AS int) AS ContractsCount,
    COALESCE(SUM(ct.RentableArea), 0) AS RentableArea,
    SUM(ct.RentableArea) FILTER (WHERE ct.SpaceMonthlyRentCostPerMeter IS NOT NULL) AS PricedArea,
    SUM(ct.RentableArea * ct.SpaceMonthlyRentCostPerMeter)
        / NULLIF(SUM(ct.RentableArea) FILTER (WHERE ct.SpaceMonthlyRentCostPerMeter IS NOT NULL), 0) AS InPlacePrice
FROM MasterContract mc
JOIN Client c ON c.Id = mc.ClientId
LEFT JOIN Contract ct ON ct.MasterContractId = mc.Id
LEFT JOIN Space s ON s.Id = ct.SpaceId
LEFT JOIN Asset a ON a.Id = s.AssetId
WHERE TRUE" + ContractFilter + MasterContractFilter;

        private const string GroupByMasterContract = @"
GROUP BY mc.Id, c.Id";

        private const string SortedMasterContracts = @"
SELECT * FROM (" + MasterContractsSelect + @"
    AND (@CityCond = 0 OR a.City = ANY(@Cities))
    AND (@MarketsCond = 0 OR a.MarketId = ANY(@MarketIds))" + GroupByMasterContract + @") r
ORDER BY
    CASE WHEN @SortDirection = 0 THEN CASE @SortField WHEN 'ClientName' THEN r.ClientName WHEN 'ContractNumber' THEN r.ContractNumber END END,
    CASE WHEN @SortDirection = 1 THEN CASE @SortField WHEN 'ClientName' THEN r.ClientName WHEN 'ContractNumber' THEN r.ContractNumber END END DESC,
    CASE @SortField WHEN 'StartsAt' THEN EXTRACT(EPOCH FROM r.StartsAt) WHEN 'EndsAt' THEN EXTRACT(EPOCH FROM r.EndsAt)
        WHEN 'RentableArea' THEN r.RentableArea WHEN 'InPlacePrice' THEN r.InPlacePrice END * (1 - 2 * @SortDirection),
    r.Id";

        #endregion

        public const string ContractGetAssetIdByContractId = @"
SELECT s.AssetId FROM Contract ct JOIN Space s ON s.Id = ct.SpaceId WHERE ct.Id = @Id";

        public const string ContractsGetByAssetId = @"
SELECT ct.* FROM Contract ct JOIN Space s ON s.Id = ct.SpaceId WHERE s.AssetId = @assetId ORDER BY ct.Id";

        public const string ContractsGetByClientId = @"
SELECT ct.* FROM Contract ct JOIN MasterContract mc ON mc.Id = ct.MasterContractId
WHERE mc.ClientId = @clientId ORDER BY ct.Id";

        public const string ContractsGetBySpaceId = @"
SELECT * FROM Contract WHERE SpaceId = @spaceId ORDER BY Id";

        public const string ContractsGetStatsByCriteria = @"
SELECT CAST(COUNT(*) AS int) AS MasterContractsCount, CAST(COUNT(DISTINCT r.ClientId) AS int) AS TenantsCount,
    COALESCE(SUM(r.RentableArea), 0) AS RentableArea,
    SUM(r.PricedArea * r.InPlacePrice) / NULLIF(SUM(r.PricedArea), 0) AS AverageInPlacePrice
FROM (" + MasterContractsSelect + GroupByMasterContract + ") r";

        // Column groups in the order the repository splits them on Id: space, tower, floor,
        // contract, asset.
        public const string ContractsSearchSpacesWithinContract = @"
SELECT s.*, ao.*, f.*, ct.*, a.*
FROM Contract ct
JOIN MasterContract mc ON mc.Id = ct.MasterContractId
JOIN Client c ON c.Id = mc.ClientId
JOIN Space s ON s.Id = ct.SpaceId
JOIN AssetObject ao ON ao.Id = s.AssetObjectId
JOIN Floor f ON f.Id = s.FloorId
JOIN Asset a ON a.Id = s.AssetId
WHERE ct.MasterContractId = ANY(@MasterContractIds)" + ContractFilter + @"
ORDER BY ct.MasterContractId, s.Id";

        public const string FullContractById = @"
SELECT ct.*, mc.RenewalStrategyId, rsl.Value AS RenewalStrategyName
FROM Contract ct
JOIN MasterContract mc ON mc.Id = ct.MasterContractId
LEFT JOIN RenewalStrategyLocale rsl ON rsl.RenewalStrategyId = mc.RenewalStrategyId AND rsl.LocaleId = @LocaleId
WHERE ct.Id = @Id";

        public const string MasterContractGetAssetIdsByMasterContractId = @"
SELECT DISTINCT s.AssetId FROM Contract ct JOIN Space s ON s.Id = ct.SpaceId
WHERE ct.MasterContractId = @id ORDER BY s.AssetId";

        public const string MasterContractGetEmpty = @"
SELECT * FROM MasterContract mc
WHERE mc.Id = ANY(@masterContractIds) AND NOT EXISTS (SELECT 1 FROM Contract ct WHERE ct.MasterContractId = mc.Id)
ORDER BY mc.Id";

        // The running master contracts' tenants and let area in the chosen assets, cities and
        // markets.
        public const string MasterContractsGetGlobalStats = @"
SELECT CAST(COUNT(DISTINCT mc.ClientId) AS int) AS TenantsCount, CAST(COUNT(DISTINCT mc.Id) AS int) AS MasterContractsCount,
    COALESCE(SUM(ct.RentableArea), 0) AS RentableArea
FROM MasterContract mc
JOIN Contract ct ON ct.MasterContractId = mc.Id
JOIN Space s ON s.Id = ct.SpaceId
JOIN Asset a ON a.Id = s.AssetId
WHERE " + RunningMasterContract + @"
    AND (@brokerId IS NULL OR mc.BrokerId = @brokerId)
    AND (@filterByAssets = 0 OR s.AssetId = ANY(@assetIds))
    AND (@filterByCities = 0 OR a.City = ANY(@cities))
    AND (@filterByMarkets = 0 OR a.MarketId = ANY(@marketIds))";

        public const string MasterContractsSearchByCriteria = SortedMasterContracts + @"
OFFSET @Offset LIMIT @PageSize";

        public const string MasterContractsSearchByCriteriaWithoutPaging = SortedMasterContracts;
    }
}
