/*
 * SQL text for reading deals, built at compile time from shared fragments: the size expression,
 * the option-to-asset subquery and the filters are reused across the search, the statistics, the
 * lists, and by the export and funnel queries. The search runs as a sequence: create
 * DealSearchPage, fill it with one page, then read deals, options and representatives by joining
 * it. The top-deals statistic follows the same pattern with DealTops. Both tables are dropped on
 * commit, so each sequence must run in one transaction. The full-deal reads return several result
 * sets whose order the reader depends on.
 */
namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Deal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealQueries
    {
        #region Filters

        // The size of a deal: its one area, else the top of its range.
        internal const string Area = "COALESCE(d.RentableAreaDiscrete, d.RentableAreaMax, d.RentableAreaMin)";

        // The towers of the deal's options with their assets, for the asset and city filters.
        internal const string OptionAssets = @"SELECT 1 FROM DealOption o JOIN DealOptionObject oo ON oo.DealOptionId = o.Id
    JOIN AssetObject ao ON ao.Id = oo.AssetObjectId JOIN Asset a ON a.Id = ao.AssetId WHERE o.DealId = d.Id";

        // Shared with the statistics and export reads, whose parameters bear these names in other
        // cases (Npgsql matches parameter names ignoring case).
        internal const string BrokerFilter = "(@BrokerId IS NULL OR d.BrokerId = @BrokerId)";
        /// <summary>
        /// A null bound leaves that side open. Example: Discrete null, Max 800, Min 500 gives size
        /// 800, so AreaFrom 600 with AreaTo 1000 matches, but AreaTo 700 drops the deal even though
        /// its range starts at 500. A deal with all three areas null has a null size and fails
        /// whenever a bound is given.
        /// </summary>
        internal const string AreaFilter = "(@AreaFrom IS NULL OR " + Area + " >= @AreaFrom) AND (@AreaTo IS NULL OR " + Area + " <= @AreaTo)";
        /// <summary>
        /// This fragment has no on/off flag of its own; each caller wraps it in its own flag.
        /// Without the flag, an empty array would match nothing, because ANY over an empty array is
        /// false.
        /// </summary>
        internal const string SpaceTypeMatch = "EXISTS (SELECT 1 FROM DealSpaceType dst WHERE dst.DealId = d.Id AND dst.SpaceTypeId = ANY(@SpaceTypes))";
        /// <summary>
        /// This matches when any tower of any option of the deal belongs to a listed asset. While
        /// the flag is non-zero, a deal with no options fails.
        /// </summary>
        private const string AssetFilter = "(@HasAssetIds = 0 OR EXISTS (" + OptionAssets + " AND a.Id = ANY(@AssetIds)))";
        private const string CityFilter = "(@HasCities = 0 OR EXISTS (" + OptionAssets + " AND a.City = ANY(@Cities)))";
        /// <summary>
        /// Markets come from the deal's own DealMarket links, not from the markets of the assets it
        /// was offered.
        /// </summary>
        private const string MarketFilter = "(@HasMarketIds = 0 OR EXISTS (SELECT 1 FROM DealMarket dm WHERE dm.DealId = d.Id AND dm.MarketId = ANY(@MarketIds)))";

        #endregion

        #region Search

        // One page of deal ids with their place in the sort order and the caller's locale; it lives
        // until the unit of work ends.
        public const string DealFindByCriteriaCreateTempTable =
            "CREATE TEMP TABLE DealSearchPage (DealId integer NOT NULL, RowNumber bigint NOT NULL, LocaleId integer NOT NULL) ON COMMIT DROP";

        // Sort fields: ClientName, LeadUser, DateCreated, StartDate, DateDead, Area, Stage; direction
        // 0 ascending, 1 descending; ties and other fields by id.
        public const string DealFindByCriteriaSelectTempTable = @"INSERT INTO DealSearchPage (DealId, RowNumber, LocaleId)
SELECT Id, ROW_NUMBER() OVER (ORDER BY
    CASE WHEN @SortDirection = 0 THEN TextKey END, CASE WHEN @SortDirection = 1 THEN TextKey END DESC,
    CASE WHEN @SortDirection = 0 THEN DateKey END, CASE WHEN @SortDirection = 1 THEN DateKey END DESC,
    CASE WHEN @SortDirection = 0 THEN NumberKey END, CASE WHEN @SortDirection = 1 THEN NumberKey END DESC, Id) AS RowNumber, @LocaleId
FROM (
    SELECT d.Id,
        CASE @SortField WHEN 'ClientName' THEN c.Name WHEN 'LeadUser' THEN u.DisplayName END AS TextKey,
        CASE @SortField WHEN 'DateCreated' THEN d.DateCreated WHEN 'StartDate' THEN d.StartDate WHEN 'DateDead' THEN d.DateDead END AS DateKey,
        CASE @SortField WHEN 'Area' THEN " + Area + @" WHEN 'Stage' THEN d.DealStageId END AS NumberKey
    FROM Deal d JOIN Client c ON c.Id = d.ClientId LEFT JOIN ""user"" u ON u.Id = d.LeadUserId
    WHERE " + BrokerFilter + @" AND (d.DateDead IS NOT NULL) = @isDead
        AND (@HasStages = 0 OR d.DealStageId = ANY(@Stages))
        AND (@HasSpaceTypes = 0 OR " + SpaceTypeMatch + @")
        AND (@HasIndustries = 0 OR c.IndustryId = ANY(@Industries))
        AND " + AreaFilter + @"
        AND " + AssetFilter + @" AND " + CityFilter + @" AND " + MarketFilter + @"
        AND (@HasLeadUserIds = 0 OR d.LeadUserId = ANY(@LeadUserIds))
        AND (@HasDealTypes = 0 OR d.DealTypeId = ANY(@DealTypes))
) keys
ORDER BY RowNumber OFFSET @Offset LIMIT @PageSize";

        // Deal, client, lead user, latest dead-stage information, master contract, last comment and
        // last change, each split at its Id.
        public const string DealFindByCriteriaFromTemp = @"SELECT d.*, c.*, u.*,
    i.Id, i.DealId, i.DealDeadStageOutcomeId, ol.Value AS DealDeadStageOutcome, i.DealDeadStageReasonId,
    rl.Value AS DealDeadStageReason, i.Notes, d.DateDead AS TimeStamp,
    mc.*, lc.*, ch.*
FROM DealSearchPage p
JOIN Deal d ON d.Id = p.DealId
JOIN Client c ON c.Id = d.ClientId
LEFT JOIN ""user"" u ON u.Id = d.LeadUserId
LEFT JOIN LATERAL (SELECT * FROM DealDeadStageInformation WHERE DealId = d.Id ORDER BY Id DESC LIMIT 1) i ON true
LEFT JOIN DealDeadStageOutcomeLocale ol ON ol.DealDeadStageOutcomeId = i.DealDeadStageOutcomeId AND ol.LocaleId = p.LocaleId
LEFT JOIN DealDeadStageReasonLocale rl ON rl.DealDeadStageReasonId = i.DealDeadStageReasonId AND rl.LocaleId = p.LocaleId
LEFT JOIN MasterContract mc ON mc.Id = d.MasterContractId
LEFT JOIN LATERAL (" + DealCommentQueries.Select + "WHERE cm.DealId = d.Id" + DealCommentQueries.NewestFirst + @" LIMIT 1) lc ON true
LEFT JOIN LATERAL (SELECT j.Id, j.Timestamp, j.UserId, ju.DisplayName AS UserDisplayName
    FROM Journal j LEFT JOIN ""user"" ju ON ju.Id = j.UserId
    WHERE j.EntityType = 5 AND j.EntityId = d.Id ORDER BY j.Timestamp DESC, j.Id DESC LIMIT 1) ch ON true
ORDER BY p.RowNumber";

        /// <summary>
        /// This reads the options of every deal on the page, so it must run after the page is
        /// filled, in the same transaction. Rows come in option id order rather than page order, so
        /// the reader has to group them by DealId.
        /// </summary>
        public const string DealFindByCriteriaOptionsFromTemp = DealOptionQueries.Select +
            "WHERE o.DealId IN (SELECT DealId FROM DealSearchPage)" + DealOptionQueries.Order;

        /// <summary>
        /// Rows come in page order, then by representative name. There is one row per link, so a
        /// deal without representatives gives no rows.
        /// </summary>
        public const string DealFindByCriteriaRepresentativesFromTemp = @"SELECT dr.Id, dr.DealId, dr.RepresentativeId, r.*
FROM DealRepresentative dr JOIN DealSearchPage p ON p.DealId = dr.DealId JOIN Representative r ON r.Id = dr.RepresentativeId
ORDER BY p.RowNumber, r.Name, r.Id";

        #endregion

        #region Deal lists and ids

        // Counts of the matching deals: all, live ones by stage, and dead ones.
        public const string DealGetStats = @"SELECT COUNT(*)::int AS Total,
    COUNT(*) FILTER (WHERE d.DateDead IS NULL AND d.DealStageId = 1)::int AS Inquiry,
    COUNT(*) FILTER (WHERE d.DateDead IS NULL AND d.DealStageId = 2)::int AS Viewing,
    COUNT(*) FILTER (WHERE d.DateDead IS NULL AND d.DealStageId = 3)::int AS Negotiating,
    COUNT(*) FILTER (WHERE d.DateDead IS NULL AND d.DealStageId = 4)::int AS UnderOffer,
    COUNT(*) FILTER (WHERE d.DateDead IS NULL AND d.DealStageId = 5)::int AS Executed,
    COUNT(*) FILTER (WHERE d.DateDead IS NOT NULL)::int AS Dead
FROM Deal d JOIN Client c ON c.Id = d.ClientId
WHERE " + BrokerFilter + " AND (@HasSpaceTypes = 0 OR " + SpaceTypeMatch + @")
    AND (@HasIndustries = 0 OR c.IndustryId = ANY(@Industries)) AND " + AreaFilter + " AND " + AssetFilter;

        /// <summary>
        /// Rows are ordered by DealId, so each deal's space types arrive next to each other.
        /// </summary>
        public const string GetSpaceTypesWithinDeals = "SELECT Id, DealId, SpaceTypeId FROM DealSpaceType WHERE DealId = ANY(@Deals) ORDER BY DealId, Id";

        /// <summary>
        /// DISTINCT collapses a tower that is offered in several options of the same deal. The
        /// broker condition tests the tower's broker (ao.BrokerId), not the deal's.
        /// </summary>
        public const string GetAssetObjectItemsWithinDeals = @"SELECT DISTINCT o.DealId, ao.AssetId, a.Name AS AssetName, ao.Id AS AssetObjectId, ao.Name AS AssetObjectName
FROM DealOption o JOIN DealOptionObject oo ON oo.DealOptionId = o.Id
JOIN AssetObject ao ON ao.Id = oo.AssetObjectId JOIN Asset a ON a.Id = ao.AssetId
WHERE o.DealId = ANY(@Ids) AND (@BrokerId IS NULL OR ao.BrokerId = @BrokerId)
ORDER BY o.DealId, ao.Id";

        // Live deals in the viewing stage.
        public const string GetDealsInViewingStage = "SELECT d.* FROM Deal d WHERE d.DealStageId = 2 AND d.DateDead IS NULL AND " +
            BrokerFilter + " AND " + AssetFilter + " AND " + CityFilter + " AND " + MarketFilter + " ORDER BY d.Id";

        /// <summary>
        /// EXISTS returns each user once, however many deals they lead; a null broker counts deals
        /// of every broker.
        /// </summary>
        public const string GetDealLeadUsers = @"SELECT u.* FROM ""user"" u
WHERE EXISTS (SELECT 1 FROM Deal d WHERE d.LeadUserId = u.Id AND " + BrokerFilter + @")
ORDER BY u.DisplayName, u.Id";

        // Deals offered a tower of the asset, or the space within it.
        private const string OptionObjectDeals = @"SELECT DISTINCT o.DealId FROM DealOption o JOIN Deal d ON d.Id = o.DealId
JOIN DealOptionObject oo ON oo.DealOptionId = o.Id JOIN AssetObject ao ON ao.Id = oo.AssetObjectId
";

        /// <summary>
        /// OptionObjectDeals joins Deal only so that BrokerFilter can see d.BrokerId. Its DISTINCT
        /// returns a deal once even when several options name the asset.
        /// </summary>
        public const string GetDealIdsByAssetId = OptionObjectDeals + "WHERE ao.AssetId = @AssetId AND " + BrokerFilter + " ORDER BY o.DealId";
        /// <summary>
        /// The asset is still required, so a space id from another asset yields no deals.
        /// </summary>
        public const string GetDealIdsBySpaceId = OptionObjectDeals +
            "JOIN DealOptionSpace os ON os.DealOptionObjectId = oo.Id WHERE ao.AssetId = @AssetId AND os.SpaceId = @SpaceId AND " + BrokerFilter + " ORDER BY o.DealId";

        #endregion

        #region Full deals

        private const string FullDealSelect = @"SELECT d.*, c.Name AS ClientName, c.ShortName AS ClientShortName,
    u.DisplayName AS LeadUserDisplayName, tl.Value AS DealTypeName
FROM Deal d JOIN Client c ON c.Id = d.ClientId LEFT JOIN ""user"" u ON u.Id = d.LeadUserId
LEFT JOIN DealTypeLocale tl ON tl.DealTypeId = d.DealTypeId AND tl.LocaleId = @LocaleId
";

        // The dead-stage information with its outcome and reason named in the locale; it dates from
        // the day the deal went dead.
        private const string DeadInformationSelect = @"SELECT i.Id, i.DealId, i.DealDeadStageOutcomeId, ol.Value AS DealDeadStageOutcome,
    i.DealDeadStageReasonId, rl.Value AS DealDeadStageReason, i.Notes, d.DateDead AS TimeStamp
FROM DealDeadStageInformation i JOIN Deal d ON d.Id = i.DealId
LEFT JOIN DealDeadStageOutcomeLocale ol ON ol.DealDeadStageOutcomeId = i.DealDeadStageOutcomeId AND ol.LocaleId = @LocaleId
LEFT JOIN DealDeadStageReasonLocale rl ON rl.DealDeadStageReasonId = i.DealDeadStageReasonId AND rl.LocaleId = @LocaleId
";

        private const string SpaceTypesSelect = @"SELECT DISTINCT st.SpaceTypeId AS Id, l.Value AS Name FROM DealSpaceType st
LEFT JOIN SpaceTypeLocale l ON l.SpaceTypeId = st.SpaceTypeId AND l.LocaleId = @LocaleId WHERE st.DealId ";

        private const string MarketsSelect = "SELECT * FROM Market WHERE Id IN (SELECT MarketId FROM DealMarket WHERE DealId ";

        // Result sets in the order GetAsync reads them: deal, master contract, dead-stage
        // information, representatives, space types, markets, attachments.
        public const string DealGetFull = FullDealSelect + @"WHERE d.Id = @Id AND " + BrokerFilter + @";
SELECT mc.* FROM MasterContract mc JOIN Deal d ON d.MasterContractId = mc.Id WHERE d.Id = @Id;
" + DeadInformationSelect + @"WHERE i.DealId = @Id ORDER BY i.Id DESC;
SELECT r.* FROM Representative r JOIN DealRepresentative dr ON dr.RepresentativeId = r.Id WHERE dr.DealId = @Id ORDER BY r.Name, r.Id;
" + SpaceTypesSelect + @"= @Id ORDER BY Id;
" + MarketsSelect + @"= @Id) ORDER BY Name;
SELECT * FROM DealAttachment WHERE DealId = @Id ORDER BY UploadDate, Id";

        /// <summary>
        /// This completes a "DealId " left open with the client's deals. The by-client read returns
        /// the link rows separately from the representatives, space types and markets, so the
        /// reader can attach a shared item to each of its deals.
        /// </summary>
        private const string ClientDeals = "IN (SELECT Id FROM Deal WHERE ClientId = @ClientId)";

        // Result sets in the order GetByClientIdAsync reads them, each over all deals of the client.
        public const string DealGetFullByClientId = FullDealSelect + @"WHERE d.ClientId = @ClientId ORDER BY d.Id;
SELECT * FROM MasterContract WHERE Id IN (SELECT MasterContractId FROM Deal WHERE ClientId = @ClientId);
" + DeadInformationSelect + @"WHERE d.ClientId = @ClientId ORDER BY i.Id DESC;
SELECT * FROM DealRepresentative WHERE DealId " + ClientDeals + @";
SELECT * FROM Representative WHERE Id IN (SELECT RepresentativeId FROM DealRepresentative WHERE DealId " + ClientDeals + @") ORDER BY Name, Id;
SELECT * FROM DealSpaceType WHERE DealId " + ClientDeals + @";
" + SpaceTypesSelect + ClientDeals + @" ORDER BY Id;
SELECT * FROM DealMarket WHERE DealId " + ClientDeals + @";
" + MarketsSelect + ClientDeals + @") ORDER BY Name;
SELECT * FROM DealAttachment WHERE DealId " + ClientDeals + " ORDER BY UploadDate, Id";

        /// <summary>
        /// ol.Id IS NOT NULL drops information whose outcome has no name in the locale, or that has
        /// no outcome at all; such a row reads as not found.
        /// </summary>
        public const string GetDeadDealInformation = DeadInformationSelect + "WHERE i.Id = @id AND ol.Id IS NOT NULL";

        #endregion

        #region Statistics

        // The area of the live deals in each of the five stages, zero where a stage has none.
        public const string GetDealStagesStats = @"SELECT s.Id, COALESCE(SUM(" + Area + @"), 0) AS Area
FROM generate_series(1, 5) AS s(Id)
LEFT JOIN Deal d ON d.DealStageId = s.Id AND d.DateDead IS NULL AND " + BrokerFilter + @"
    AND (@HasAssetIds = 0 OR EXISTS (" + OptionAssets + @" AND a.Id = ANY(@AssetIds)))
    AND (@HasCities = 0 OR EXISTS (" + OptionAssets + @" AND a.City = ANY(@CityNames)))
    AND (@HasMarketIds = 0 OR EXISTS (SELECT 1 FROM DealMarket dm WHERE dm.DealId = d.Id AND dm.MarketId = ANY(@MarketIds)))
GROUP BY s.Id ORDER BY s.Id";

        // The five largest live deals of each given stage, largest first.
        public const string DealTopsByStageCreateTempTable =
            "CREATE TEMP TABLE DealTops (DealId integer NOT NULL, RowNumber bigint NOT NULL) ON COMMIT DROP";

        /// <summary>
        /// Example: stage 2 holds deal 7 at 900, deal 4 at 900 and deal 9 with no area. The ranks
        /// are 4→1 and 7→2 (tie broken by id), then 9→3 (NULLS LAST). The outer ROW_NUMBER orders
        /// by stage and then rank, so each stage's deals stay together. Each stage contributes at
        /// most five rows, and a stage with no live deals contributes none. This must run after the
        /// create, in the same transaction.
        /// </summary>
        public const string DealTopsByStageFillTempTable = @"INSERT INTO DealTops (DealId, RowNumber)
SELECT Id, ROW_NUMBER() OVER (ORDER BY DealStageId, StageRank)
FROM (
    SELECT d.Id, d.DealStageId, ROW_NUMBER() OVER (PARTITION BY d.DealStageId ORDER BY " + Area + @" DESC NULLS LAST, d.Id) AS StageRank
    FROM Deal d WHERE d.DateDead IS NULL AND d.DealStageId = ANY(@Stages) AND " + BrokerFilter + @"
) ranked
WHERE StageRank <= 5";

        /// <summary>
        /// RowNumber carries the stage-then-size order set while filling the table.
        /// </summary>
        public const string DealTopsByStageSelectFromTempTable = "SELECT d.* FROM DealTops t JOIN Deal d ON d.Id = t.DealId ORDER BY t.RowNumber";

        /// <summary>
        /// Rows come in the same order as the top deals, then by representative name, one row per
        /// link.
        /// </summary>
        public const string DealTopsByStageSelectContactsFromTempTable = @"SELECT dr.Id, dr.DealId, dr.RepresentativeId, r.*
FROM DealRepresentative dr JOIN DealTops t ON t.DealId = dr.DealId JOIN Representative r ON r.Id = dr.RepresentativeId
ORDER BY t.RowNumber, r.Name, r.Id";

        // The ten latest change sets of deals, one row per modification, split at ModificationId.
        public const string GetRecentDeals = @"SELECT r.CorrelationId, r.DealId, d.ClientId, c.Name AS ClientName, d.DealStageId,
    r.Timestamp, r.UserId, u.DisplayName AS UserDisplayName,
    j.Id AS ModificationId, j.ChangeType, j.PropertyName, j.OldValue, j.NewValue
FROM (
    SELECT j.CorrelationId, MIN(j.EntityId) AS DealId, MAX(j.Timestamp) AS Timestamp, MIN(j.UserId) AS UserId
    FROM Journal j JOIN Deal d ON d.Id = j.EntityId
    WHERE j.EntityType = 5 AND " + BrokerFilter + @"
    GROUP BY j.CorrelationId ORDER BY MAX(j.Timestamp) DESC LIMIT 10
) r
JOIN Deal d ON d.Id = r.DealId JOIN Client c ON c.Id = d.ClientId
LEFT JOIN ""user"" u ON u.Id = r.UserId
LEFT JOIN Journal j ON j.CorrelationId = r.CorrelationId AND j.EntityType = 5 AND j.EntityId = r.DealId
ORDER BY r.Timestamp DESC, r.CorrelationId, j.Id";

        // Per date, how many deals were last set to inquiry, viewing, negotiating and under offer.
        public const string GetActivitiesStats = @"SELECT e.Date,
    COUNT(*) FILTER (WHERE e.Stage = 1)::int AS Inquiries,
    COUNT(*) FILTER (WHERE e.Stage = 2)::int AS Viewing,
    COUNT(*) FILTER (WHERE e.Stage = 3)::int AS Negotiating,
    COUNT(*) FILTER (WHERE e.Stage = 4)::int AS UnderOffer
FROM Deal d CROSS JOIN LATERAL (VALUES (1, d.LastSetInquiryStageAt::date), (2, d.LastSetViewingStageAt::date),
    (3, d.LastSetNegotiatingStageAt::date), (4, d.LastSetUnderOfferStageAt::date)) AS e(Stage, Date)
WHERE e.Date IS NOT NULL AND " + BrokerFilter + @"
GROUP BY e.Date ORDER BY e.Date";

        #endregion

        #region Export parts

        /// <summary>
        /// dm.Id and m.Id both appear as Id so the reader can split the link from the market at the
        /// second Id. Rows are grouped by deal, with markets by name.
        /// </summary>
        public const string GetFullMarketsWithinDeals = @"SELECT dm.Id, dm.DealId, m.Id, m.Name
FROM DealMarket dm JOIN Market m ON m.Id = dm.MarketId WHERE dm.DealId = ANY(@dealIds) ORDER BY dm.DealId, m.Name";

        /// <summary>
        /// Each row is the deal id followed by the whole representative; deals without
        /// representatives give no rows.
        /// </summary>
        public const string GetFullRepresentativesWithinDeals = @"SELECT dr.DealId, r.*
FROM DealRepresentative dr JOIN Representative r ON r.Id = dr.RepresentativeId WHERE dr.DealId = ANY(@dealIds) ORDER BY dr.DealId, r.Name, r.Id";

        /// <summary>
        /// The LEFT JOIN keeps a space type with no name in the locale as a null Name. PostgreSQL
        /// sorts such nulls last within the deal.
        /// </summary>
        public const string GetSpaceTypesLocalizedWithinDeals = @"SELECT st.DealId, st.SpaceTypeId, l.Value AS Name
FROM DealSpaceType st LEFT JOIN SpaceTypeLocale l ON l.SpaceTypeId = st.SpaceTypeId AND l.LocaleId = @localeId
WHERE st.DealId = ANY(@dealIds) ORDER BY st.DealId, l.Value";

        #endregion
    }
}
