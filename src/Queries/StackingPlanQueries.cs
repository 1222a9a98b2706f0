namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the StackingPlan reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class StackingPlanQueries
    {
        // One row per space of each floor of the tower, top floor first, the space from SpaceId
        // with the client that lets it now; a floor without spaces gives one row with no space.
        public const string GetByAssetIdAndAssetObjectId = @"
SELECT f.Id AS FloorId, f.Number, f.Name,
       s.Id AS SpaceId, s.Name, s.SpaceTypeId, s.RentableArea, t.Name AS ClientName
FROM Floor f
LEFT JOIN Space s ON s.FloorId = f.Id
LEFT JOIN LATERAL (SELECT c.Name FROM CurrentLease l JOIN Client c ON c.Id = l.ClientId
                   WHERE l.SpaceId = s.Id LIMIT 1) t ON true
WHERE f.AssetId = @assetId AND f.AssetObjectId = @assetObjectId
ORDER BY f.Number DESC, s.Id";
    }
}
