namespace Melvanex.Domain.Aggregates.StatisticsAgg
{
    /// <summary>
    /// Totals over the tenants with running leases; the figures come from its query.
    /// </summary>
    public class ActiveTenantsGlobalStats
    {
        public int TenantsCount { get; set; }
        public int MasterContractsCount { get; set; }
        public decimal RentableArea { get; set; }
    }
}
