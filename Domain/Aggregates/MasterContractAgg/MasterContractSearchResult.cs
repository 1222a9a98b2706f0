using System;

namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// A master contract as the contract search lists it; the fields come from its query.
    /// </summary>
    public class MasterContractSearchResult
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public int? IndustryId { get; set; }
        public string ContractNumber { get; set; }
        public DateTime StartsAt { get; set; }
        public DateTime? EndsAt { get; set; }
        public bool IsArchived { get; set; }
        public int ContractsCount { get; set; }
        public decimal RentableArea { get; set; }
        public decimal? InPlacePrice { get; set; }
    }
}
