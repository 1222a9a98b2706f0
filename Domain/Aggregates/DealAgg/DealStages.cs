namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The stages a deal passes through; the values are the DealStageId of a deal.
    /// </summary>
    public enum DealStages
    {
        Inquiry = 1,
        Viewing = 2,
        Negotiating = 3,
        UnderOffer = 4,
        Executed = 5
    }
}
