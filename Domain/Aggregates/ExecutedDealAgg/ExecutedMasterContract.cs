using System.Collections.Generic;
using System;
using Melvanex.Domain.Aggregates.ClientAgg;

namespace Melvanex.Domain.Aggregates.ExecutedDealAgg
{
    /// <summary>
    /// The master contract a deal was executed with, kept as it stood on that date.
    /// </summary>
    public class ExecutedMasterContract : AggregateRoot
    {
        public int ClientId { get; set; }
        public Client Client { get; set; }
        public string ContractNumber { get; set; }
        public IEnumerable<ExecutedContract> Contracts { get; set; }
        public DateTime DateExecuted { get; set; }
        public int DealId { get; set; }
        public DateTime? EndsAt { get; set; }
        public int MasterContractId { get; set; }
        public DateTime StartsAt { get; set; }
    }
}
