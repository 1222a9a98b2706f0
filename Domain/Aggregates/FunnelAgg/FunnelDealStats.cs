namespace Melvanex.Domain.Aggregates.FunnelAgg
{
    /// <summary>
    /// How many deals reached each stage since a date; the figures come from its query.
    /// </summary>
    public class FunnelDealStats
    {
    }
}
