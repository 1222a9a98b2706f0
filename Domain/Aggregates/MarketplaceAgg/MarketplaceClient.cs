namespace Melvanex.Domain.Aggregates.MarketplaceAgg
{
    /// <summary>
    /// A client as the marketplace lists it; the fields come from its query.
    /// </summary>
    public class MarketplaceClient
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public int? IndustryId { get; set; }
        public string IndustryName { get; set; }
    }
}
