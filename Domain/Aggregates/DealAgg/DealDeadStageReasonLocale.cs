namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The name of a dead deal's reason in one locale.
    /// </summary>
    public class DealDeadStageReasonLocale : AggregateRoot
    {
        public int DealDeadStageReasonId { get; set; }
        public int LocaleId { get; set; }
        public string Value { get; set; }
    }
}
