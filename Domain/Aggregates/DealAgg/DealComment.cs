using System.ComponentModel.DataAnnotations;
using System;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A user's comment on a deal.
    /// </summary>
    public class DealComment : AggregateRoot
    {
        [Required]
        public string Body { get; set; }
        public DateTime CreatedAt { get; set; }
        public int UserId { get; set; }
        public int DealId { get; set; }
    }
}
