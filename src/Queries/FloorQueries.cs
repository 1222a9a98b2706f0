namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Floor reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class FloorQueries
    {
        // A null asset or broker leaves that filter off; no matching floor gives no row.
        public const string FloorsGetRangeByAssetId = @"
SELECT MIN(Number) AS MinFloor, MAX(Number) AS MaxFloor
FROM Floor
WHERE (@assetId IS NULL OR AssetId = @assetId) AND (@brokerId IS NULL OR BrokerId = @brokerId)
HAVING COUNT(*) > 0";
    }
}
