namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Value ranges over one asset; the figures come from its query.
    /// </summary>
    public class AssetRanges
    {
    }
}
