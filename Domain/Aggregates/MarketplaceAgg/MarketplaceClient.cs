namespace Melvanex.Domain.Aggregates.MarketplaceAgg
{
    /// <summary>
    /// A client as the marketplace lists it; the fields come from its query.
    /// </summary>
    public class MarketplaceClient
    {
    }
}
