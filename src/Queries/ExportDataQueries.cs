namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ExportData reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ExportDataQueries
    {
        // Every matching live or dead deal with its names in the locale. Sort fields: ClientName,
        // LeadUser, DateCreated, StartDate, DateDead, Area, Stage; direction 0 ascending,
        // 1 descending; ties and other fields by id.
        public const string GetDeals = @"SELECT d.Id, c.Name AS ClientName, il.Value AS IndustryName, sl.Value AS DealStageName,
    tl.Value AS DealTypeName, u.DisplayName AS LeadUserDisplayName, d.RentableAreaMin, d.RentableAreaMax,
    d.RentableAreaDiscrete, d.StartDate, d.DateCreated, d.DateDead
FROM Deal d JOIN Client c ON c.Id = d.ClientId
LEFT JOIN ""user"" u ON u.Id = d.LeadUserId
LEFT JOIN IndustryLocale il ON il.IndustryId = c.IndustryId AND il.LocaleId = @localeId
LEFT JOIN DealStageLocale sl ON sl.DealStageId = d.DealStageId AND sl.LocaleId = @localeId
LEFT JOIN DealTypeLocale tl ON tl.DealTypeId = d.DealTypeId AND tl.LocaleId = @localeId
WHERE " + DealQueries.BrokerFilter + @" AND (d.DateDead IS NOT NULL) = @isDead
    AND (@useStageFilter = 0 OR d.DealStageId = ANY(@stages))
    AND (@useSpaceTypeFilter = 0 OR " + DealQueries.SpaceTypeMatch + @")
    AND (@useIndustryFilter = 0 OR c.IndustryId = ANY(@industries)) AND " + DealQueries.AreaFilter + @"
    AND (@useAssetFilter = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.Id = ANY(@assetIds)))
    AND (@useCityFilter = 0 OR EXISTS (" + DealQueries.OptionAssets + @" AND a.City = ANY(@cities)))
    AND (@useMarketFilter = 0 OR EXISTS (SELECT 1 FROM DealMarket dm WHERE dm.DealId = d.Id AND dm.MarketId = ANY(@marketIds)))
ORDER BY
    CASE WHEN @sortDirection = 0 THEN CASE @sortField WHEN 'ClientName' THEN c.Name WHEN 'LeadUser' THEN u.DisplayName END END,
    CASE WHEN @sortDirection = 1 THEN CASE @sortField WHEN 'ClientName' THEN c.Name WHEN 'LeadUser' THEN u.DisplayName END END DESC,
    CASE WHEN @sortDirection = 0 THEN CASE @sortField WHEN 'DateCreated' THEN d.DateCreated WHEN 'StartDate' THEN d.StartDate WHEN 'DateDead' THEN d.DateDead END END,
    CASE WHEN @sortDirection = 1 THEN CASE @sortField WHEN 'DateCreated' THEN d.DateCreated WHEN 'StartDate' THEN d.StartDate WHEN 'DateDead' THEN d.DateDead END END DESC,
    CASE WHEN @sortDirection = 0 THEN CASE @sortField WHEN 'Area' THEN " + DealQueries.Area + @" WHEN 'Stage' THEN d.DealStageId END END,
    CASE WHEN @sortDirection = 1 THEN CASE @sortField WHEN 'Area' THEN " + DealQueries.Area + @" WHEN 'Stage' THEN d.DealStageId END END DESC,
    d.Id";
    }
}
