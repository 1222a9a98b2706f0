namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Totals over the deals a search matches; the figures come from its query.
    /// </summary>
    public class DealStats
    {
        public int Total { get; set; }
        public int Inquiry { get; set; }
        public int Viewing { get; set; }
        public int Negotiating { get; set; }
        public int UnderOffer { get; set; }
        public int Executed { get; set; }
        public int Dead { get; set; }
    }
}
