namespace Melvanex.Domain.Aggregates.StackingPlanAgg
{
    /// <summary>
    /// One space of a stacking plan floor; the fields come from its query.
    /// </summary>
    public class StackingPlanSpace
    {
        public int SpaceId { get; set; }
        public string Name { get; set; }
        public int? SpaceTypeId { get; set; }
        public decimal RentableArea { get; set; }
        public string ClientName { get; set; }
    }
}
