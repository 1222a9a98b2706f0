using System;

namespace Melvanex.Domain.Aggregates.ContractCommentAgg
{
    /// <summary>
    /// A contract comment as the comment lists show it; the fields come from its query.
    /// </summary>
    public class ContractCommentSearchItem
    {
        public int Id { get; set; }
        public string Body { get; set; }
        public DateTime CreatedAt { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int MasterContractId { get; set; }
    }
}
