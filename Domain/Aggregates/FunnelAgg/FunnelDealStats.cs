namespace Melvanex.Domain.Aggregates.FunnelAgg
{
    /// <summary>
    /// How many deals reached each stage since a date; the figures come from its query.
    /// </summary>
    public class FunnelDealStats
    {
        public int Inquiry { get; set; }
        public int Viewing { get; set; }
        public int Negotiating { get; set; }
        public int UnderOffer { get; set; }
        public int Executed { get; set; }
    }
}
