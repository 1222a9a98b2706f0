namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A space offered within a deal option's tower, with the space's display fields.
    /// </summary>
    public class DealOptionSpace : AggregateRoot
    {
        public int DealOptionObjectId { get; set; }
        public int SpaceId { get; set; }
        public string Name { get; set; }
        public int? NumericNumber { get; set; }
        public decimal? RentableArea { get; set; }
        public string TextNumber { get; set; }
    }
}
