namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// The name of a renewal strategy in one locale.
    /// </summary>
    public class RenewalStrategyLocale : AggregateRoot
    {
        public string Value { get; set; }
        public int RenewalStrategyId { get; set; }
        public int LocaleId { get; set; }
    }
}
