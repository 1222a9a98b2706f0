namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the MarketplaceClient reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class MarketplaceClientQueries
    {
        // Active clients have a lease running now; past clients have leases, all ended; all clients
        // are either. Each array filter is off while its 0/1 flag is 0; a null broker means all
        // brokers; sortDirection 1 sorts descending, any other value ascending.
        public const string GetMarketplaceActiveClients = GetMarketplaceActiveClientsWithoutPaging + Page;
        public const string GetMarketplaceActiveClientsWithoutPaging = Leases + Select + Filters + " AND " + Running + Sort;
        public const string GetMarketplaceAllClients = GetMarketplaceAllClientsWithoutPaging + Page;
        public const string GetMarketplaceAllClientsWithoutPaging = Leases + Select + Filters + " AND (" + Running + " OR " + Ended + ")" + Sort;
        public const string GetMarketplaceClientById = Select + " AND c.Id = @clientId";
        public const string GetMarketplacePastClients = GetMarketplacePastClientsWithoutPaging + Page;
        public const string GetMarketplacePastClientsWithoutPaging = Leases + Select + Filters + " AND " + Ended + Sort;

        // A client's leases: its master contracts, with the assets and markets of their spaces.
        private const string Leases = @"
WITH Lease AS (
    SELECT mc.ClientId, mc.StartsAt, mc.EndsAt, s.AssetId, a.MarketId
    FROM MasterContract mc
    LEFT JOIN Contract ct ON ct.MasterContractId = mc.Id
    LEFT JOIN Space s ON s.Id = ct.SpaceId
    LEFT JOIN Asset a ON a.Id = s.AssetId)";

        private const string Select = @"
SELECT c.Id, c.Name, c.City, c.IndustryId, il.Value AS IndustryName
FROM Client c
LEFT JOIN IndustryLocale il ON il.IndustryId = c.IndustryId AND il.LocaleId = @localeId
WHERE (@brokerId IS NULL OR c.BrokerId = @brokerId)";

        private const string Filters = @"
  AND (@industriesAny = 0 OR c.IndustryId = ANY(@industries))
  AND (@citiesAny = 0 OR c.City = ANY(@cities))
  AND (@assetsAny = 0 OR EXISTS (SELECT 1 FROM Lease l WHERE l.ClientId = c.Id AND l.AssetId = ANY(@assets)))
  AND (@marketsAny = 0 OR EXISTS (SELECT 1 FROM Lease l WHERE l.ClientId = c.Id AND l.MarketId = ANY(@markets)))";

        // A lease runs from its start day to its end day, both counted, as the contract search has it.
        private const string Running = @"EXISTS (SELECT 1 FROM Lease l WHERE l.ClientId = c.Id
    AND l.StartsAt::date <= CURRENT_DATE AND (l.EndsAt IS NULL OR l.EndsAt::date >= CURRENT_DATE))";

        private const string Ended = @"EXISTS (SELECT 1 FROM Lease l WHERE l.ClientId = c.Id)
    AND NOT EXISTS (SELECT 1 FROM Lease l WHERE l.ClientId = c.Id AND (l.EndsAt IS NULL OR l.EndsAt::date >= CURRENT_DATE))";

        private const string SortKey = @"CASE @sortField WHEN 'City' THEN c.City WHEN 'IndustryName' THEN il.Value ELSE c.Name END";

        private const string Sort = @"
ORDER BY CASE WHEN @sortDirection = 1 THEN NULL ELSE " + SortKey + @" END,
         CASE WHEN @sortDirection = 1 THEN " + SortKey + @" END DESC, c.Id";

        private const string Page = @"
OFFSET @pageNumber LIMIT @pageSize";
    }
}
