namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The name of a deal type in one locale.
    /// </summary>
    public class DealTypeLocale : AggregateRoot
    {
        public string Value { get; set; }
        public int DealTypeId { get; set; }
        public int LocaleId { get; set; }
    }
}
