namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ContractComment reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ContractCommentQueries
    {
        public const string ContractCommentFindByContractId = "";
        public const string ContractCommentFindById = "";
    }
}
