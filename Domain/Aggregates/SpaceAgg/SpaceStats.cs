namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// Totals over the spaces a search matches; the figures come from its query.
    /// </summary>
    public class SpaceStats
    {
    }
}
