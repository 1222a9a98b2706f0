using Melvanex.DataObjects;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// One property change within a change set.
    /// </summary>
    public class Modification
    {
        public ChangeType ChangeType { get; set; }
        public string PropertyName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
