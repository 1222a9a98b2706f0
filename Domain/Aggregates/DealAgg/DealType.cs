namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A kind of deal, named in the caller's locale.
    /// </summary>
    public class DealType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
