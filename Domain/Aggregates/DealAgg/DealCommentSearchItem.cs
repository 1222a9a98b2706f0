using System;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal comment as the comment lists show it; the fields come from its query.
    /// </summary>
    public class DealCommentSearchItem
    {
        public int Id { get; set; }
        public int DealId { get; set; }
        public string Body { get; set; }
        public DateTime CreatedAt { get; set; }
        public int UserId { get; set; }
        public string UserDisplayName { get; set; }
    }
}
