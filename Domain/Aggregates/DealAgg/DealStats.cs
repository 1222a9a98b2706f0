namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Totals over the deals a search matches; the figures come from its query.
    /// </summary>
    public class DealStats
    {
    }
}
