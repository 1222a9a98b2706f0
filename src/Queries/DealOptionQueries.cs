namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the DealOption reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealOptionQueries
    {
        // One row per option, tower and space, split at each part's Id; an option without towers or
        // a tower without spaces comes with null parts, so the reader keeps it with an empty list.
        internal const string Select = @"SELECT o.Id, o.DealId,
    oo.Id, oo.DealOptionId, oo.AssetObjectId, oo.IsFullyAssigned, a.Name AS AssetName, ao.Name AS AssetObjectName, ao.AssetId,
    os.Id, os.DealOptionObjectId, os.SpaceId, s.Name, s.NumericNumber, s.RentableArea, s.TextNumber
FROM DealOption o
LEFT JOIN DealOptionObject oo ON oo.DealOptionId = o.Id
LEFT JOIN AssetObject ao ON ao.Id = oo.AssetObjectId
LEFT JOIN Asset a ON a.Id = ao.AssetId
LEFT JOIN DealOptionSpace os ON os.DealOptionObjectId = oo.Id
LEFT JOIN Space s ON s.Id = os.SpaceId
";

        internal const string Order = " ORDER BY o.Id, oo.Id, os.Id";

        public const string DealOptionByClientId = Select + "WHERE o.DealId IN (SELECT Id FROM Deal WHERE ClientId = @Id)" + Order;
        public const string DealOptionByDealId = Select + "WHERE o.DealId = @Id" + Order;
        public const string DealOptionById = Select + "WHERE o.Id = @Id" + Order;
    }
}
