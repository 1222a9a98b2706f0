namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the DealComment reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealCommentQueries
    {
        // A comment with its author's display name.
        internal const string Select = @"SELECT cm.Id, cm.DealId, cm.Body, cm.CreatedAt, cm.UserId, cu.DisplayName AS UserDisplayName
FROM DealComment cm LEFT JOIN ""user"" cu ON cu.Id = cm.UserId
";

        internal const string NewestFirst = " ORDER BY cm.CreatedAt DESC, cm.Id DESC";

        public const string DealCommentFindByDealId = Select + "WHERE cm.DealId = @DealId" + NewestFirst + " OFFSET @offset LIMIT @count";
        public const string DealCommentFindById = Select + "WHERE cm.Id = @Id";
        public const string DealLatestCommentForDealId = Select + "WHERE cm.DealId = @DealId" + NewestFirst + " LIMIT 1";

        // The latest comment of each deal of the client.
        public const string DealsLatestCommentByClientId = Select + @"WHERE cm.Id IN (
    SELECT DISTINCT ON (c.DealId) c.Id FROM DealComment c JOIN Deal d ON d.Id = c.DealId
    WHERE d.ClientId = @ClientId ORDER BY c.DealId, c.CreatedAt DESC, c.Id DESC)
ORDER BY cm.DealId";
    }
}
