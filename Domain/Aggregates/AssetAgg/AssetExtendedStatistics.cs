namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Extended statistics of one asset or of a broker's assets; the figures come from its query.
    /// </summary>
    public class AssetExtendedStatistics
    {
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
        public int TenantsCount { get; set; }
        public decimal? AverageRent { get; set; }
    }
}
