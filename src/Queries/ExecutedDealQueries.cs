namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ExecutedDeal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ExecutedDealQueries
    {
        public const string GetExecutedMasterContractByDealId = "";
    }
}
