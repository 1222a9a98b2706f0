namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the ExportData reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ExportDataQueries
    {
        public const string GetDeals = "";
    }
}
