using System.Collections.Generic;
using System;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// One change set of the journal (one CorrelationId) with its modifications.
    /// </summary>
    public class MultiChange
    {
        public Guid CorrelationId { get; set; }
        public IList<Modification> Modifications { get; set; } = new List<Modification>();
        public DateTime Timestamp { get; set; }
        public int? UserId { get; set; }
        public int EntityId { get; set; }
        public EntityType EntityType { get; set; }
    }
}
