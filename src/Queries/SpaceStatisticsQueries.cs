namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the SpaceStatistics reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class SpaceStatisticsQueries
    {
        // The full-space search's filters (see SpaceQueries) over one row of figures.
        public const string SpaceGetStatistics = @"
            SELECT COUNT(*)::int AS SpacesCount, COALESCE(SUM(s.RentableArea), 0) AS TotalArea,
                COALESCE(SUM(s.RentableArea) FILTER (WHERE c.Id IS NULL), 0) AS AvailableArea,
                AVG(s.AskingPrice) AS AverageAskingPrice,
                AVG(c.SpaceMonthlyRentCostPerMeter) AS AverageInPlacePrice,
                string_agg(DISTINCT stl.Value, ', ' ORDER BY stl.Value) AS SpaceTypeNames"
            + SpaceQueries.FullSpaceJoins + SpaceQueries.SpaceTypeNameJoin + @"
            WHERE (@brokerId IS NULL OR s.BrokerId = @brokerId)
                AND (@filterByAssets = 0 OR s.AssetId = ANY(@assetIds))
                AND (@availability = 0 OR (@availability = 1 AND c.Id IS NULL)
                    OR (@availability = 2 AND c.Id IS NOT NULL))
                AND (@status IS NULL OR (@status = 1 AND mc.EndsAt IS NOT NULL)
                    OR (@status = 2 AND c.Id IS NOT NULL AND mc.EndsAt IS NULL))
                AND (@areaFrom IS NULL OR s.RentableArea >= @areaFrom)
                AND (@areaTo IS NULL OR s.RentableArea <= @areaTo)
                AND (@askingPriceFrom IS NULL OR s.AskingPrice >= @askingPriceFrom)
                AND (@askingPriceTo IS NULL OR s.AskingPrice <= @askingPriceTo)
                AND (@inPlacePriceFrom IS NULL OR c.SpaceMonthlyRentCostPerMeter >= @inPlacePriceFrom)
                AND (@inPlacePriceTo IS NULL OR c.SpaceMonthlyRentCostPerMeter <= @inPlacePriceTo)
                AND (@contractExpirationFrom::timestamp IS NULL OR mc.EndsAt >= @contractExpirationFrom)
                AND (@contractExpirationTo::timestamp IS NULL OR mc.EndsAt <= @contractExpirationTo)
                AND (@floorFrom IS NULL OR f.Number >= @floorFrom)
                AND (@floorTo IS NULL OR f.Number <= @floorTo)
                AND (@filterByTowers = 0 OR s.AssetObjectId = ANY(@towers))
                AND (@filterBySpaceTypes = 0 OR s.SpaceTypeId = ANY(@spaceTypes))
                AND (@filterByCities = 0 OR a.City = ANY(@cities))
                AND (@filterByMarkets = 0 OR a.MarketId = ANY(@marketIds))";
    }
}
