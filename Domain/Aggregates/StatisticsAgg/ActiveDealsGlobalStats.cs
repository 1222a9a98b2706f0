namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the live deals; the figures come from its query.
    /// </summary>
    public class ActiveDealsGlobalStats
    {
    }
}
