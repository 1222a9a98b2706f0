namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The name of a dead deal's outcome in one locale.
    /// </summary>
    public class DealDeadStageOutcomeLocale : AggregateRoot
    {
        public int DealDeadStageOutcomeId { get; set; }
        public int LocaleId { get; set; }
        public string Value { get; set; }
    }
}
