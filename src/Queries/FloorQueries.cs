namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Floor reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class FloorQueries
    {
        public const string FloorsGetRangeByAssetId = "";
    }
}
