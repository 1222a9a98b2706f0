/*
 * Holds a tenant company record; its only declared rule is the required Name, checked when
 * Validate runs, and every other field may stay unset.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.Domain.Aggregates.ClientAgg
{
    /// <summary>
    /// A tenant company with its address, industry and contact people.
    /// </summary>
    public class Client : AggregateRoot
    {
        public int State { get; set; }
        /// <summary>
        /// Validate throws ValidationException when Name is null, empty or white space, since
        /// Required rejects empty strings by default.
        /// </summary>
        [Required]
        public string Name { get; set; }
        public int? CountryId { get; set; }
        public string Street { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string Notes { get; set; }
        public int BrokerId { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so a new client can be enumerated at once.
        /// </summary>
        public IList<Representative> Representatives { get; set; } = new List<Representative>();
        public string BrokerDatabaseRecordId { get; set; }
        public string ShortName { get; set; }
        public int? IndustryId { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }
}
