namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ContractComment reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// A comment is read with its author's display name; comments belong to a master contract.
    /// </summary>
    public static class ContractCommentQueries
    {
        private const string CommentWithAuthor = @"
SELECT cc.Id, cc.Body, cc.CreatedAt, cc.UserId, u.DisplayName AS UserName, cc.MasterContractId
FROM ContractComment cc
LEFT JOIN ""user"" u ON u.Id = cc.UserId";

        // Newest first, @PageSize comments from the @Offset-th on.
        public const string ContractCommentFindByContractId = CommentWithAuthor + @"
WHERE cc.MasterContractId = @ContractId
ORDER BY cc.CreatedAt DESC, cc.Id DESC
OFFSET @Offset LIMIT @PageSize";

        public const string ContractCommentFindById = CommentWithAuthor + @"
WHERE cc.Id = @Id";
    }
}
