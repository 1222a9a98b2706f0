using System.Collections.Generic;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A tower within a deal option, wholly or in part.
    /// </summary>
    public class DealOptionObject : AggregateRoot
    {
        public int DealOptionId { get; set; }
        public int AssetObjectId { get; set; }
        public bool IsFullyAssigned { get; set; }
        public string AssetName { get; set; }
        public string AssetObjectName { get; set; }
        public int AssetId { get; set; }
        public IList<DealOptionSpace> Spaces { get; set; }
    }
}
