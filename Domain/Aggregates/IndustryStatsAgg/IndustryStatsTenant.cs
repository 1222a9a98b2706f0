namespace Melvanex.Domain.Aggregates.IndustryStatsAgg
{
    /// <summary>
    /// A tenant within an industry's statistics.
    /// </summary>
    public class IndustryStatsTenant
    {
        public int? IndustryId { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public decimal RentableArea { get; set; }
    }
}
