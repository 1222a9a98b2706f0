namespace Melvanex.Domain.Aggregates.IndustryAgg
{
    /// <summary>
    /// The name of an industry in one locale.
    /// </summary>
    public class IndustryLocale : AggregateRoot
    {
        public int LocaleId { get; set; }
        public int IndustryId { get; set; }
        public string Value { get; set; }
    }
}
