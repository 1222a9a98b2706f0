namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Asset reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetQueries
    {
        // The search filters shared by the paged searches: a null broker means every broker's
        // assets, and a null name or address leaves that filter off.
        private const string AssetCriteria = @"
WHERE (@brokerId IS NULL OR a.BrokerId = @brokerId)
  AND (@hasMarketFilter = 0 OR a.MarketId = ANY(@markets))
  AND (@assetName IS NULL OR a.Name ILIKE '%' || @assetName || '%')
  AND (@assetAddress IS NULL OR concat_ws(' ', a.Street, a.StreetAddress, a.PostCode, a.City) ILIKE '%' || @assetAddress || '%')";

        public const string AssetFiltered = @"
SELECT * FROM Asset
WHERE (@brokerId IS NULL OR BrokerId = @brokerId)
  AND (@hasAssetIdsFilter = 0 OR Id = ANY(@assets))
  AND (@hasCitiesFilter = 0 OR City = ANY(@cities))
  AND (@hasMarketFilter = 0 OR MarketId = ANY(@markets))
  AND (@hasAssetStateFilter = 0 OR State = ANY(@assetStates))
ORDER BY Name, Id";

        public const string AssetFindByCriteria = @"
SELECT a.* FROM Asset a" + AssetCriteria + @"
ORDER BY a.Name, a.Id
OFFSET @skip LIMIT @take";

        // sortField names a text (Name, City) or figure (TotalArea, AvailableArea) column;
        // sortDirection 1 sorts it descending, any other value ascending.
        public const string AssetFindByCriteriaWithStats = @"
SELECT a.*, v.TotalArea, v.AvailableArea
FROM Asset a
JOIN AssetArea v ON v.AssetId = a.Id" + AssetCriteria + @"
  AND (@hasAssetFilter = 0 OR a.Id = ANY(@assets))
  AND (@hasCityFilter = 0 OR a.City = ANY(@cities))
ORDER BY
  CASE WHEN @sortDirection <> 1 THEN CASE @sortField WHEN 'Name' THEN a.Name WHEN 'City' THEN a.City END END,
  CASE WHEN @sortDirection = 1 THEN CASE @sortField WHEN 'Name' THEN a.Name WHEN 'City' THEN a.City END END DESC,
  CASE WHEN @sortDirection <> 1 THEN CASE @sortField WHEN 'TotalArea' THEN v.TotalArea WHEN 'AvailableArea' THEN v.AvailableArea END END,
  CASE WHEN @sortDirection = 1 THEN CASE @sortField WHEN 'TotalArea' THEN v.TotalArea WHEN 'AvailableArea' THEN v.AvailableArea END END DESC,
  a.Name, a.Id
OFFSET @skip LIMIT @take";

        // Grouped by the asset, so an unknown asset gives no row.
        public const string AssetGetRanges = @"
SELECT MIN(s.RentableArea) AS MinArea, MAX(s.RentableArea) AS MaxArea,
       MIN(l.SpaceMonthlyRentCostPerMeter) AS MinRent, MAX(l.SpaceMonthlyRentCostPerMeter) AS MaxRent
FROM Asset a
LEFT JOIN Space s ON s.AssetId = a.Id
LEFT JOIN CurrentLease l ON l.SpaceId = s.Id
WHERE a.Id = @assetId
GROUP BY a.Id";

        public const string AssetsGetGlobalStats = @"
SELECT COUNT(*)::int AS AssetsCount, COALESCE(SUM(v.TotalArea), 0) AS TotalArea,
       COALESCE(SUM(v.AvailableArea), 0) AS AvailableArea
FROM Asset a
JOIN AssetArea v ON v.AssetId = a.Id
WHERE (@brokerId IS NULL OR a.BrokerId = @brokerId)
  AND (@hasAssetIdsFilter = 0 OR a.Id = ANY(@assetIds))
  AND (@hasCitiesFilter = 0 OR a.City = ANY(@cities))
  AND (@hasMarketFilter = 0 OR a.MarketId = ANY(@marketIds))";

        public const string GetAssetsLandlords = @"
SELECT Id, AssetId, LandlordId FROM AssetLandlord WHERE AssetId = ANY(@assetIds) ORDER BY Id";

        public const string GetCities = @"
SELECT DISTINCT City FROM Asset
WHERE City IS NOT NULL AND (@brokerId IS NULL OR BrokerId = @brokerId)
ORDER BY City";
    }
}
