using System.Collections.Generic;
using Melvanex.Domain.Aggregates.LocationAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.Domain.Aggregates.AssetObjectAgg
{
    /// <summary>
    /// One tower with its location and the units in it that match a deal's criteria.
    /// </summary>
    public class AssetObjectDeal
    {
        public int AssetObjectId { get; set; }
        public Location Location { get; set; }
        public IList<SpaceDeal> Units { get; set; } = new List<SpaceDeal>();
        public int AssetId { get; set; }
        public string Name { get; set; }
        public string AssetName { get; set; }
    }
}
