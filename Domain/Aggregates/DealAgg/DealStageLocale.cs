namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The name of a deal stage in one locale.
    /// </summary>
    public class DealStageLocale : AggregateRoot
    {
        public string Value { get; set; }
        public int DealStageId { get; set; }
        public int LocaleId { get; set; }
    }
}
