namespace Melvanex.Domain.Aggregates.ContractCommentAgg
{
    /// <summary>
    /// A contract comment as the comment lists show it; the fields come from its query.
    /// </summary>
    public class ContractCommentSearchItem
    {
    }
}
