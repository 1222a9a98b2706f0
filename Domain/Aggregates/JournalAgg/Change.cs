using System;
using Melvanex.DataObjects;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// One journal entry: a change of one property of one entity, with the user, time and the change
    /// set it belongs to.
    /// </summary>
    public class Change : AggregateRoot
    {
        public DateTime Timestamp { get; set; }
        public int? UserId { get; set; }
        public ChangeType ChangeType { get; set; }
        public int EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public Guid CorrelationId { get; set; }
    }
}
