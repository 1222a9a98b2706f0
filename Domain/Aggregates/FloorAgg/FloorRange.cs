namespace Melvanex.Domain.Aggregates.FloorAgg
{
    /// <summary>
    /// The lowest and highest floor of an asset; the figures come from its query.
    /// </summary>
    public class FloorRange
    {
        public int MinFloor { get; set; }
        public int MaxFloor { get; set; }
    }
}
