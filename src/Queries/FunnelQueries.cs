namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Funnel reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class FunnelQueries
    {
        // How many deals were set to each stage since the start date.
        public const string DealsGetStats = @"SELECT
    COUNT(*) FILTER (WHERE d.LastSetInquiryStageAt >= @startDate)::int AS Inquiry,
    COUNT(*) FILTER (WHERE d.LastSetViewingStageAt >= @startDate)::int AS Viewing,
    COUNT(*) FILTER (WHERE d.LastSetNegotiatingStageAt >= @startDate)::int AS Negotiating,
    COUNT(*) FILTER (WHERE d.LastSetUnderOfferStageAt >= @startDate)::int AS UnderOffer,
    COUNT(*) FILTER (WHERE d.LastSetExecutedStageAt >= @startDate)::int AS Executed
FROM Deal d
WHERE (@brokerId IS NULL OR d.BrokerId = @brokerId)
    AND (@assetsAny = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.Id = ANY(@assetIds)))
    AND (@citiesAny = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.City = ANY(@cities)))
    AND (@marketsAny = 0 OR EXISTS (SELECT 1 FROM DealMarket dm WHERE dm.DealId = d.Id AND dm.MarketId = ANY(@marketIds)))";
    }
}
