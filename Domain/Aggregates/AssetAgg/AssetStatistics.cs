namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Statistics of one asset; the figures come from its query.
    /// </summary>
    public class AssetStatistics
    {
        public int TowersCount { get; set; }
        public int FloorsCount { get; set; }
        public int SpacesCount { get; set; }
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
    }
}
