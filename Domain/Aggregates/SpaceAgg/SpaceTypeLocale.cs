namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// The name of a space type in one locale.
    /// </summary>
    public class SpaceTypeLocale : AggregateRoot
    {
        public int SpaceTypeId { get; set; }
        public int LocaleId { get; set; }
        public string Value { get; set; }
    }
}
