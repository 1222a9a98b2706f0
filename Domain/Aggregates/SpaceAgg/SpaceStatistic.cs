namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// Statistics over the spaces a search matches; the figures come from its query.
    /// </summary>
    public class SpaceStatistic
    {
    }
}
