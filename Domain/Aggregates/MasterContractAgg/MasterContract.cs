/*
 * Holds one master contract row: its broker and client ids, a contract number, a start date and an
 * optional end, renewal fields that may all be null, an archive flag, and a Client property for
 * the related client object.
 */
using System;
using Melvanex.Domain.Aggregates.ClientAgg;

namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// A client's master lease, under which the contracts of its spaces run.
    /// </summary>
    public class MasterContract : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int ClientId { get; set; }
        public string ContractNumber { get; set; }
        public DateTime? EndsAt { get; set; }
        public DateTime StartsAt { get; set; }
        public Client Client { get; set; }
        public DateTime? RenewalEndDate { get; set; }
        public DateTime? RenewalTill { get; set; }
        public int? RenewalValue { get; set; }
        public bool IsArchived { get; set; }
        public int? RenewalStrategyId { get; set; }
    }
}
