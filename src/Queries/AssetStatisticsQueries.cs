namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the AssetStatistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetStatisticsQueries
    {
        // The figures of one asset or of a broker's assets (a null id leaves its filter off): areas,
        // the clients that let space now and their average rent per meter.
        public const string AssetGetExtendedStatistics = @"
WITH a AS (SELECT Id FROM Asset
           WHERE (@assetId IS NULL OR Id = @assetId) AND (@brokerId IS NULL OR BrokerId = @brokerId))
SELECT (SELECT COALESCE(SUM(TotalArea), 0) FROM AssetArea WHERE AssetId IN (SELECT Id FROM a)) AS TotalArea,
       (SELECT COALESCE(SUM(AvailableArea), 0) FROM AssetArea WHERE AssetId IN (SELECT Id FROM a)) AS AvailableArea,
       COUNT(DISTINCT l.ClientId)::int AS TenantsCount,
       AVG(l.SpaceMonthlyRentCostPerMeter) AS AverageRent
FROM CurrentLease l
WHERE l.AssetId IN (SELECT Id FROM a)";

        // Grouped by the asset, so an unknown asset gives no row.
        public const string AssetGetStatistics = @"
SELECT (SELECT COUNT(*) FROM AssetObject WHERE AssetId = a.Id)::int AS TowersCount,
       (SELECT COUNT(*) FROM Floor WHERE AssetId = a.Id)::int AS FloorsCount,
       (SELECT COUNT(*) FROM Space WHERE AssetId = a.Id)::int AS SpacesCount,
       v.TotalArea, v.AvailableArea
FROM Asset a
JOIN AssetArea v ON v.AssetId = a.Id
WHERE a.Id = @assetId";
    }
}
