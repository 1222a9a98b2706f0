/*
 * Holds one contact person of a client, with phones, position, email, its BrokerId, a company name
 * and two flags, IsMain and IsBroker.
 */
using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.RepresentativeAgg
{
    /// <summary>
    /// A contact person of a client.
    /// </summary>
    public class Representative : AggregateRoot
    {
        public int ClientId { get; set; }
        /// <summary>
        /// Name is the only Required field, so validation rejects it when null or empty.
        /// </summary>
        [Required]
        public string Name { get; set; }
        public string MobilePhone { get; set; }
        public string OfficePhone { get; set; }
        public string Position { get; set; }
        public string Email { get; set; }
        public int BrokerId { get; set; }
        public string CompanyName { get; set; }
        public bool IsMain { get; set; }
        public bool IsBroker { get; set; }
    }
}
