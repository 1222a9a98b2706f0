namespace Melvanex.Domain.Aggregates.GlobalStatsAgg
{
    /// <summary>
    /// Totals over a broker's tenants; the figures come from its query.
    /// </summary>
    public class TenantsGlobalStats
    {
    }
}
