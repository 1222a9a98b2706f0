using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// A building a broker lets space in, with its address, market and landlords.
    /// </summary>
    public class Asset : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int? MarketId { get; set; }
        [Required]
        public string Name { get; set; }
        public int? CountryId { get; set; }
        public string Street { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public IEnumerable<AssetLandlord> Landlords { get; set; }
        public int State { get; set; }
    }
}
