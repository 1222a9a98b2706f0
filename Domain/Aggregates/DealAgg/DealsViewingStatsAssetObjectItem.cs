namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A tower viewed within deals; the fields come from its query.
    /// </summary>
    public class DealsViewingStatsAssetObjectItem
    {
        public int DealId { get; set; }
        public int AssetId { get; set; }
        public string AssetName { get; set; }
        public int AssetObjectId { get; set; }
        public string AssetObjectName { get; set; }
    }
}
