namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The area of the deals in each of the five stages.
    /// </summary>
    public class DealsStagesStats
    {
        public DealsStageStats Inquiry { get; set; }
        public DealsStageStats Viewing { get; set; }
        public DealsStageStats Negotiating { get; set; }
        public DealsStageStats UnderOffer { get; set; }
        public DealsStageStats Executed { get; set; }
    }
}
