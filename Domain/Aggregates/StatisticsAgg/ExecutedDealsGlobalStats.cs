namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the executed deals; the figures come from its query.
    /// </summary>
    public class ExecutedDealsGlobalStats
    {
    }
}
