namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the executed deals; the figures come from its query.
    /// </summary>
    public class ExecutedDealsGlobalStats
    {
        public int DealsCount { get; set; }
        public decimal TotalArea { get; set; }
    }
}
