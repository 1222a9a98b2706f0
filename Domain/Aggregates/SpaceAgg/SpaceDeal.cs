namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// A unit of a tower that matches a deal's criteria; the fields come from its query.
    /// </summary>
    public class SpaceDeal
    {
        public int Id { get; set; }
        public int FloorId { get; set; }
        public int? SpaceTypeId { get; set; }
        public string Name { get; set; }
        public decimal RentableArea { get; set; }
        public bool IsAvailable { get; set; }
    }
}
