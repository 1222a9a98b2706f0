using System.ComponentModel.DataAnnotations;
using Melvanex.Domain.Aggregates.AssetAgg;

namespace Melvanex.Domain.Aggregates.AssetObjectAgg
{
    /// <summary>
    /// A tower of an asset, with its own address and whether the stacking plan shows it.
    /// </summary>
    public class AssetObject : AggregateRoot
    {
        public int AssetId { get; set; }
        [Required]
        public string Name { get; set; }
        public int BrokerId { get; set; }
        public int? CountryId { get; set; }
        public string Street { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public bool IsDisplayOnStackingPlan { get; set; }
        public Asset Asset { get; set; }
    }
}
