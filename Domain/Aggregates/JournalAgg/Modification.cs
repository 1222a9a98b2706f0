using Melvanex.DataObjects;

namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// One property change within a change set.
    /// </summary>
    public class Modification
    {
        public ChangeType ChangeType { get; set; }
    }
}
