namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ExecutedDeal reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ExecutedDealQueries
    {
        // Three result sets, in the order the repository reads them: the deal's executed master
        // contract, its client, its executed contracts.
        public const string GetExecutedMasterContractByDealId = @"
SELECT * FROM ExecutedMasterContract WHERE DealId = @DealId;
SELECT c.* FROM Client c JOIN ExecutedMasterContract e ON e.ClientId = c.Id WHERE e.DealId = @DealId;
SELECT ec.* FROM ExecutedContract ec JOIN ExecutedMasterContract e ON e.Id = ec.ExecutedMasterContractId
WHERE e.DealId = @DealId ORDER BY ec.Id";
    }
}
