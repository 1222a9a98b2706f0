namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// The latest change of a record as the lists show it; the fields come from its query.
    /// </summary>
    public class ChangeSearchItem
    {
    }
}
