using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Links a deal to a type of space it looks for.
    /// </summary>
    public class DealSpaceType : AggregateRoot
    {
        public int DealId { get; set; }
        public int SpaceTypeId { get; set; }
        public SpaceType SpaceType { get; set; }
    }
}
