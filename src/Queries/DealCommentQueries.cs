namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the DealComment reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealCommentQueries
    {
        public const string DealCommentFindByDealId = "";
        public const string DealCommentFindById = "";
        public const string DealLatestCommentForDealId = "";
        public const string DealsLatestCommentByClientId = "";
    }
}
