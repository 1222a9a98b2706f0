namespace Melvanex.Domain.Aggregates.GlobalStatsAgg
{
    /// <summary>
    /// Totals over a broker's tenants; the figures come from its query.
    /// </summary>
    public class TenantsGlobalStats
    {
        public int TenantsCount { get; set; }
        public int MasterContractsCount { get; set; }
        public decimal RentableArea { get; set; }
    }
}
