using System;

namespace Melvanex.Domain.Aggregates.SpaceAvailabilityAgg
{
    /// <summary>
    /// An asset's total and available area on one day.
    /// </summary>
    public class SpaceAvailabilityStats : AggregateRoot
    {
        public DateTime Date { get; set; }
        public decimal TotalAvailableArea { get; set; }
        public decimal TotalSpacesArea { get; set; }
        public int BrokerId { get; set; }
        public int AssetId { get; set; }
    }
}
