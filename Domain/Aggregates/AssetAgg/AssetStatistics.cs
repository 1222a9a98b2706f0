namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Statistics of one asset; the figures come from its query.
    /// </summary>
    public class AssetStatistics
    {
    }
}
