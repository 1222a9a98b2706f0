namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the StackingPlan reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class StackingPlanQueries
    {
        public const string GetByAssetIdAndAssetObjectId = "";
    }
}
