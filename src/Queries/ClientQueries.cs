namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Client reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ClientQueries
    {
        // The assets of the spaces that the client's master contracts lease.
        public const string ClientAssetIdsByClientId = @"
SELECT DISTINCT s.AssetId
FROM MasterContract mc
JOIN Contract ct ON ct.MasterContractId = mc.Id
JOIN Space s ON s.Id = ct.SpaceId
WHERE mc.ClientId = @ClientId
ORDER BY s.AssetId";

        // The client's columns, then its representatives' from their Id on (the split), one row each;
        // a client without representatives gives one row with null representative columns.
        private const string ClientWithRepresentatives = @"
SELECT c.*, r.*
FROM Client c
LEFT JOIN Representative r ON r.ClientId = c.Id
WHERE c.Id = @Id";

        public const string ClientGetById = ClientWithRepresentatives + @"
ORDER BY r.Id";

        public const string ClientGetByIdAndBrokerId = ClientWithRepresentatives + @" AND c.BrokerId = @BrokerId
ORDER BY r.Id";

        // Clients whose name holds the text, of one broker or all (null), at most @MaxResults
        // (LIMIT NULL: no limit).
        public const string ClientSearch = @"
SELECT *
FROM Client
WHERE Name ILIKE '%' || @SearchString || '%'
  AND (@BrokerId IS NULL OR BrokerId = @BrokerId)
ORDER BY Name, Id
LIMIT @MaxResults";
    }
}
