namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Value ranges over one asset; the figures come from its query.
    /// </summary>
    public class AssetRanges
    {
        public decimal? MinArea { get; set; }
        public decimal? MaxArea { get; set; }
        public decimal? MinRent { get; set; }
        public decimal? MaxRent { get; set; }
    }
}
