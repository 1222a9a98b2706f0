namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the DealOption reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class DealOptionQueries
    {
        public const string DealOptionByClientId = "";
        public const string DealOptionByDealId = "";
        public const string DealOptionById = "";
    }
}
