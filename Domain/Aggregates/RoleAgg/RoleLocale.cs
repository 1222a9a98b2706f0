namespace Melvanex.Domain.Aggregates.RoleAgg
{
    /// <summary>
    /// The name of a role in one locale.
    /// </summary>
    public class RoleLocale : AggregateRoot
    {
        public int LocaleId { get; set; }
        public int RoleId { get; set; }
        public string Value { get; set; }
    }
}
