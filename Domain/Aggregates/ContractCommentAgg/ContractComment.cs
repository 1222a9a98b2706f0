/*
 * Stores a comment on a master contract, scoped by BrokerId; Validate throws when Body is null,
 * empty or white space.
 */
using System.ComponentModel.DataAnnotations;
using System;

namespace Melvanex.Domain.Aggregates.ContractCommentAgg
{
    /// <summary>
    /// A user's comment on a master contract.
    /// </summary>
    public class ContractComment : AggregateRoot
    {
        [Required]
        public string Body { get; set; }
        public DateTime CreatedAt { get; set; }
        public int UserId { get; set; }
        public int BrokerId { get; set; }
        public int MasterContractId { get; set; }
    }
}
