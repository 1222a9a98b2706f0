namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the MarketplaceClient reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class MarketplaceClientQueries
    {
        public const string GetMarketplaceActiveClients = "";
        public const string GetMarketplaceActiveClientsWithoutPaging = "";
        public const string GetMarketplaceAllClients = "";
        public const string GetMarketplaceAllClientsWithoutPaging = "";
        public const string GetMarketplaceClientById = "";
        public const string GetMarketplacePastClients = "";
        public const string GetMarketplacePastClientsWithoutPaging = "";
    }
}
