namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A tower viewed within deals; the fields come from its query.
    /// </summary>
    public class DealsViewingStatsAssetObjectItem
    {
    }
}
