namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the AssetObject reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AssetObjectQueries
    {
        // One row per matching unit: the unit, then its tower from AssetId, then the tower's
        // location from CountryId. Availability 0 takes every unit, 1 the free ones (no lease lets
        // them now) and 2 the let ones.
        public const string AssetObjectFindByMarketsAndType = @"
SELECT s.Id, s.FloorId, s.SpaceTypeId, s.Name, s.RentableArea, v.IsAvailable,
       ao.AssetId, ao.Id AS AssetObjectId, ao.Name, a.Name AS AssetName,
       ao.CountryId, ao.Street, ao.StreetAddress, ao.City, ao.PostCode
FROM Space s
JOIN AssetObject ao ON ao.Id = s.AssetObjectId
JOIN Asset a ON a.Id = ao.AssetId
CROSS JOIN LATERAL (SELECT NOT EXISTS (SELECT 1 FROM CurrentLease l WHERE l.SpaceId = s.Id) AS IsAvailable) v
WHERE (@HasBrokerId = 0 OR ao.BrokerId = @BrokerId)
  AND (@HasMarketId = 0 OR a.MarketId = ANY(@MarketIds))
  AND (@HasUnitTypeId = 0 OR s.SpaceTypeId = ANY(@UnitTypeIds))
  AND (@AreaFrom IS NULL OR s.RentableArea >= @AreaFrom)
  AND (@AreaTo IS NULL OR s.RentableArea <= @AreaTo)
  AND (@Availability = 0 OR v.IsAvailable = (@Availability = 1))
ORDER BY ao.Id, s.Id";

        // Towers that have a space no lease lets now; a null broker means every broker's.
        public const string AssetObjectsGetAvailableIdsByBrokerId = @"
SELECT ao.Id FROM AssetObject ao
WHERE (@BrokerId IS NULL OR ao.BrokerId = @BrokerId)
  AND EXISTS (SELECT 1 FROM Space s WHERE s.AssetObjectId = ao.Id
              AND NOT EXISTS (SELECT 1 FROM CurrentLease l WHERE l.SpaceId = s.Id))
ORDER BY ao.Id";

        // The towers shown on the stacking plan, each followed by its asset from the second Id.
        public const string AssetObjectsGetVisibleByBrokerId = @"
SELECT ao.*, a.*
FROM AssetObject ao
JOIN Asset a ON a.Id = ao.AssetId
WHERE ao.IsDisplayOnStackingPlan AND (@BrokerId IS NULL OR ao.BrokerId = @BrokerId)
ORDER BY a.Name, ao.Name, ao.Id";
    }
}
