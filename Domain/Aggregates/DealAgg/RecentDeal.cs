using System.Collections.Generic;
using System;
using Melvanex.Domain.Aggregates.JournalAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal as one recent change set (one CorrelationId) left it, with that set's modifications.
    /// </summary>
    public class RecentDeal
    {
        public Guid CorrelationId { get; set; }
        public IList<Modification> Modifications { get; set; } = new List<Modification>();
        public int DealId { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public int DealStageId { get; set; }
        public DateTime Timestamp { get; set; }
        public int? UserId { get; set; }
        public string UserDisplayName { get; set; }
    }
}
