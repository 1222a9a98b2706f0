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
WHERE (@brokerId IS NULL OR d.BrokerId = @brokerId)
    AND (@filterBySpaceTypes = 0 OR EXISTS (SELECT 1 FROM DealSpaceType dst WHERE dst.DealId = d.Id AND dst.SpaceTypeId = ANY(@spaceTypes)))
    AND (@filterByIndustries = 0 OR c.IndustryId = ANY(@industries))
    AND (@areaFrom IS NULL OR " + DealQueries.Area + " >= @areaFrom) AND (@areaTo IS NULL OR " + DealQueries.Area + @" <= @areaTo)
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
        public const string GetTenantGlobalStats = "";
    }
}
