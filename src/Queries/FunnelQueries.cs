namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Funnel reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class FunnelQueries
    {
        public const string DealsGetStats = "";
    }
}
