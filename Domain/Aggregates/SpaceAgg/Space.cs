/*
 * Holds one space row: its broker, asset, asset object and floor ids, an optional type, a name,
 * numeric and text numbers, its rentable area and an optional asking price.
 */
namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// A lettable space on a floor of a tower.
    /// </summary>
    public class Space : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int AssetId { get; set; }
        public int AssetObjectId { get; set; }
        public int FloorId { get; set; }
        public int? SpaceTypeId { get; set; }
        public string Name { get; set; }
        public int? NumericNumber { get; set; }
        public string TextNumber { get; set; }
        public decimal RentableArea { get; set; }
        public decimal? AskingPrice { get; set; }
    }
}
