namespace Melvanex.Domain.Aggregates.LocaleAgg
{
    /// <summary>
    /// The name of one locale (LocaleId) written in another (InLocaleId).
    /// </summary>
    public class LocalizedLocale : AggregateRoot
    {
        public int InLocaleId { get; set; }
        public int LocaleId { get; set; }
        public string Value { get; set; }
    }
}
