namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal comment as the comment lists show it; the fields come from its query.
    /// </summary>
    public class DealCommentSearchItem
    {
    }
}
