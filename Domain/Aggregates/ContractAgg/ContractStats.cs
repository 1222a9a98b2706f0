namespace Melvanex.Domain.Aggregates.ContractAgg
{
    /// <summary>
    /// Totals over the master contracts a search matches; the figures come from its query.
    /// </summary>
    public class ContractStats
    {
        public int MasterContractsCount { get; set; }
        public int TenantsCount { get; set; }
        public decimal RentableArea { get; set; }
        public decimal? AverageInPlacePrice { get; set; }
    }
}
