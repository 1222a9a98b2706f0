using System;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// The latest change of a record as the lists show it; the fields come from its query.
    /// </summary>
    public class ChangeSearchItem
    {
        public int Id { get; set; }
        public DateTime Timestamp { get; set; }
        public int? UserId { get; set; }
        public string UserDisplayName { get; set; }
    }
}
