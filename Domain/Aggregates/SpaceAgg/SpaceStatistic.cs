namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// Statistics over the spaces a search matches: how many, their area, the area no lease covers
    /// today, their average asking and in-place rents, and their space types named in the caller's locale.
    /// </summary>
    public class SpaceStatistic
    {
        public int SpacesCount { get; set; }
        public decimal TotalArea { get; set; }
        public decimal AvailableArea { get; set; }
        public decimal? AverageAskingPrice { get; set; }
        public decimal? AverageInPlacePrice { get; set; }
        public string SpaceTypeNames { get; set; }
    }
}
