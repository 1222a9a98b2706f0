namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the SpaceAvailabilityStats reads (PostgreSQL); each statement is written with the
    /// repository job that runs it. The updates add their differences to the asset's row of the day
    /// through the schema's addAvailabilityStats procedure.
    /// </summary>
    public static class SpaceAvailabilityStatsQueries
    {
        public const string GetAvailabilityStats = @"
            SELECT st.* FROM SpaceAvailabilityStats st
            JOIN Asset a ON a.Id = st.AssetId
            WHERE (@BrokerId IS NULL OR st.BrokerId = @BrokerId)
                AND (NOT @UseAssets OR st.AssetId = ANY(@Assets))
                AND (NOT @UseMarkets OR a.MarketId = ANY(@Markets))
                AND (NOT @UseCities OR a.City = ANY(@Cities))
            ORDER BY st.Date, st.AssetId";
        public const string UpdateStats = "CALL addAvailabilityStats(@Date::timestamp, @TotalAreaDif, @AvailableAreaDif, @AssetId, @BrokerId)";
        public const string UpdateTotalAreaStats = "CALL addAvailabilityStats(@Date::timestamp, @TotalAreaDif, 0, @AssetId, @BrokerId)";
        public const string UpdateTotalAvailabilityStats = "CALL addAvailabilityStats(@Date::timestamp, 0, @AreaDif, @AssetId, @BrokerId)";
    }
}
