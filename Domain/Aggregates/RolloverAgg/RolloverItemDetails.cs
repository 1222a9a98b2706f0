using System;

namespace Melvanex.Domain.Aggregates.RolloverAgg
{
    /// <summary>
    /// One lease within the rollover; the fields come from its query.
    /// </summary>
    public class RolloverItemDetails
    {
        public int Year { get; set; }
        public int MasterContractId { get; set; }
        public string ContractNumber { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public DateTime? EndsAt { get; set; }
        public decimal RentableArea { get; set; }
    }
}
