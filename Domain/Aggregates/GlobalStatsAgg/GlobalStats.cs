namespace Melvanex.Domain.Aggregates.GlobalStatsAgg
{
    /// <summary>
    /// Totals over a broker's assets; the figures come from its query.
    /// </summary>
    public class GlobalStats
    {
        public int AssetsCount { get; set; }
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
    }
}
