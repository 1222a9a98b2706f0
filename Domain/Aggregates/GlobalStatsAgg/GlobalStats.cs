namespace Melvanex.Domain.Aggregates.GlobalStatsAgg
{
    /// <summary>
    /// Totals over a broker's assets; the figures come from its query.
    /// </summary>
    public class GlobalStats
    {
    }
}
