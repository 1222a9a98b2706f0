namespace Melvanex.Domain.Aggregates.RolloverAgg
{
    /// <summary>
    /// One lease within the rollover; the fields come from its query.
    /// </summary>
    public class RolloverItemDetails
    {
    }
}
