namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A space type a deal looks for, named in the caller's locale.
    /// </summary>
    public class DealSpaceTypeLocalized
    {
        public int DealId { get; set; }
        public int SpaceTypeId { get; set; }
        public string Name { get; set; }
    }
}
