namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// An asset as the search with statistics returns it; the figures come from its query.
    /// </summary>
    public class AssetWithStats : Asset
    {
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
    }
}
