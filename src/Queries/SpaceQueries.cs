namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Space reads (PostgreSQL); each statement is written with the
    /// repository job that runs it. A space is let while a lease covers today: the days from its
    /// master contract's start to its end, or on without an end. That lease is its current contract.
    /// </summary>
    public static class SpaceQueries
    {
        // The current contract c of space s (its latest current lease, schema's CurrentLease), with its
        // master contract mc, or nulls when none.
        internal const string CurrentContractJoins = @"
            LEFT JOIN LATERAL (SELECT l.ContractId FROM CurrentLease l
                WHERE l.SpaceId = s.Id ORDER BY l.StartsAt DESC LIMIT 1) cur ON TRUE
            LEFT JOIN Contract c ON c.Id = cur.ContractId
            LEFT JOIN MasterContract mc ON mc.Id = c.MasterContractId";

        // A space s with its floor f, tower ao, asset a, current contract and its tenant cl.
        internal const string FullSpaceJoins = @"
            FROM Space s
            JOIN Floor f ON f.Id = s.FloorId
            JOIN AssetObject ao ON ao.Id = s.AssetObjectId
            JOIN Asset a ON a.Id = s.AssetId" + CurrentContractJoins + @"
            LEFT JOIN Client cl ON cl.Id = mc.ClientId";

        internal const string SpaceTypeNameJoin = @"
            LEFT JOIN SpaceTypeLocale stl ON stl.SpaceTypeId = s.SpaceTypeId AND stl.LocaleId = @LocaleId";

        // Availability 0 keeps every space, 1 those no lease covers today, 2 the let ones.
        private const string Criteria = @"
            WHERE (@BrokerId IS NULL OR s.BrokerId = @BrokerId)
                AND (@IsFilterByAssets = 0 OR s.AssetId = ANY(@AssetIds))
                AND (@Availability = 0 OR (@Availability = 1 AND c.Id IS NULL)
                    OR (@Availability = 2 AND c.Id IS NOT NULL))
                AND (@AreaFrom IS NULL OR s.RentableArea >= @AreaFrom)
                AND (@AreaTo IS NULL OR s.RentableArea <= @AreaTo)
                AND (@AskingPriceFrom IS NULL OR s.AskingPrice >= @AskingPriceFrom)
                AND (@AskingPriceTo IS NULL OR s.AskingPrice <= @AskingPriceTo)
                AND (@InPlacePriceFrom IS NULL OR c.SpaceMonthlyRentCostPerMeter >= @InPlacePriceFrom)
                AND (@InPlacePriceTo IS NULL OR c.SpaceMonthlyRentCostPerMeter <= @InPlacePriceTo)
                AND (@ContractExpirationFrom::timestamp IS NULL OR mc.EndsAt >= @ContractExpirationFrom)
                AND (@ContractExpirationTo::timestamp IS NULL OR mc.EndsAt <= @ContractExpirationTo)
                AND (@FloorFrom IS NULL OR f.Number >= @FloorFrom)
                AND (@FloorTo IS NULL OR f.Number <= @FloorTo)
                AND (@IsFilterByTowers = 0 OR s.AssetObjectId = ANY(@Towers))
                AND (@IsFilterBySpaceTypes = 0 OR s.SpaceTypeId = ANY(@SpaceTypes))";

        // Status 1 keeps the spaces let for a fixed term, 2 those let with no end; null all.
        private const string SearchCriteria = Criteria + @"
                AND (@StatusId IS NULL OR (@StatusId = 1 AND mc.EndsAt IS NOT NULL)
                    OR (@StatusId = 2 AND c.Id IS NOT NULL AND mc.EndsAt IS NULL))
                AND (@IsFilterByCities = 0 OR a.City = ANY(@Cities))
                AND (@IsFilterByMarkets = 0 OR a.MarketId = ANY(@MarketIds))";

        // Column groups in the repository's split order: space, floor, tower, master contract,
        // contract, asset, client; sorted by the caller's field, descending when SortDirection is 1.
        private const string Search = @"
            SELECT s.*, stl.Value AS SpaceTypeName, f.*, ao.*, mc.*, c.*, a.*, cl.*" + FullSpaceJoins + SpaceTypeNameJoin + @"
            CROSS JOIN LATERAL (SELECT
                CASE @SortField WHEN 'Name' THEN s.Name WHEN 'Tower' THEN ao.Name WHEN 'Asset' THEN a.Name
                    WHEN 'SpaceType' THEN stl.Value WHEN 'Client' THEN cl.Name END AS SortText,
                CASE @SortField WHEN 'Area' THEN s.RentableArea WHEN 'Floor' THEN f.Number
                    WHEN 'AskingPrice' THEN s.AskingPrice WHEN 'InPlacePrice' THEN c.SpaceMonthlyRentCostPerMeter
                    WHEN 'ContractExpiration' THEN EXTRACT(EPOCH FROM mc.EndsAt) END AS SortNumber) sort" + SearchCriteria + @"
            ORDER BY CASE WHEN @SortDirection = 1 THEN NULL ELSE sort.SortText END,
                CASE WHEN @SortDirection = 1 THEN sort.SortText END DESC,
                sort.SortNumber * CASE WHEN @SortDirection = 1 THEN -1 ELSE 1 END,
                s.Id";

        public const string SpaceCheckIfVacant = @"
            SELECT c.* FROM Contract c
            JOIN MasterContract mc ON mc.Id = c.MasterContractId
            WHERE c.SpaceId = @spaceId
                AND (@brokerId IS NULL OR c.BrokerId = @brokerId)
                AND (@currentMasterContractId IS NULL OR mc.Id <> @currentMasterContractId)
                AND (@endsAt::timestamp IS NULL OR mc.StartsAt::date <= @endsAt::date)
                AND (mc.EndsAt IS NULL OR mc.EndsAt::date >= @startsAt::date)
            LIMIT 1";

        public const string SpacesContracts = @"
            SELECT c.*, mc.*, cl.* FROM Contract c
            JOIN MasterContract mc ON mc.Id = c.MasterContractId
            LEFT JOIN Client cl ON cl.Id = mc.ClientId
            WHERE c.SpaceId = ANY(@Ids)
            ORDER BY c.SpaceId, mc.StartsAt";

        public const string SpacesFindByCriteria = Search + @"
            OFFSET @StartingRow LIMIT @PageSize";

        public const string SpacesFindByCriteriaWithoutPaging = Search;

        public const string SpacesGetAvailable = @"
            SELECT s.* FROM Space s" + CurrentContractJoins + @"
            WHERE c.Id IS NULL AND s.AssetId = @assetId AND s.AssetObjectId = @assetObjectId
                AND (@brokerId IS NULL OR s.BrokerId = @brokerId)
                AND (@filterBySpaceTypes = 0 OR s.SpaceTypeId = ANY(@spaceTypes))
            ORDER BY s.Id";

        public const string SpacesGetFull = @"
            SELECT s.*, stl.Value AS SpaceTypeName, f.*, ao.*, mc.*, c.*, cl.*" + FullSpaceJoins + SpaceTypeNameJoin + @"
            WHERE s.Id = @Id AND s.AssetId = @AssetId";

        public const string SpacesGetFullByIds = @"
            SELECT s.*, f.*, ao.*, mc.*, c.*, cl.*, a.*" + FullSpaceJoins + @"
            WHERE @IsFilterBySpaceIds = 0 OR s.Id = ANY(@SpaceIds)
            ORDER BY s.Id";

        public const string SpacesGetSingleWithContract = @"
            SELECT s.*, c.*, mc.* FROM Space s" + CurrentContractJoins + @"
            WHERE s.Id = @Id AND (@BrokerId IS NULL OR s.BrokerId = @BrokerId)";

        public const string SpacesGetStats = @"
            SELECT COUNT(*)::int AS SpacesCount, COALESCE(SUM(s.RentableArea), 0) AS TotalArea,
                COALESCE(SUM(s.RentableArea) FILTER (WHERE c.Id IS NULL), 0) AS AvailableArea" + FullSpaceJoins + Criteria;
    }
}
