using System.Collections.Generic;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.AssetObjectAgg;
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.FloorAgg;

namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// A space with its floor, tower, asset, current contract and all its contracts.
    /// </summary>
    public class FullSpace : Space
    {
        public Floor Floor { get; set; }
        public AssetObject AssetObject { get; set; }
        public Asset Asset { get; set; }
        public Contract Contract { get; set; }
        public IEnumerable<Contract> Contracts { get; set; }
        public string SpaceTypeName { get; set; }
    }
}
