namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the dead deals; the figures come from its query.
    /// </summary>
    public class DeadDealsGlobalStats
    {
        public int DealsCount { get; set; }
        public decimal TotalArea { get; set; }
    }
}
