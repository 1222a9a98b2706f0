namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the live deals; the figures come from its query.
    /// </summary>
    public class ActiveDealsGlobalStats
    {
        public int DealsCount { get; set; }
        public decimal TotalArea { get; set; }
    }
}
