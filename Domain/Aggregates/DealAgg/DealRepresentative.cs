namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Links a deal to one of the representatives taking part in it.
    /// </summary>
    public class DealRepresentative : AggregateRoot
    {
        public int DealId { get; set; }
        public int DealClientId { get; set; }
        public int RepresentativeId { get; set; }
        public int RepresentativeClientId { get; set; }
    }
}
