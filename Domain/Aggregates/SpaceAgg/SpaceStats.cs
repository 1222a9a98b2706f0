namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// Totals over the spaces a search matches: how many, their area and the area no lease covers today.
    /// </summary>
    public class SpaceStats
    {
        public int SpacesCount { get; set; }
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
    }
}
