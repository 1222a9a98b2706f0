namespace Melvanex.Domain.Aggregates.AssetAgg
{
    /// <summary>
    /// Links an asset to one of its landlords.
    /// </summary>
    public class AssetLandlord : AggregateRoot
    {
        public int AssetId { get; set; }
        public int LandlordId { get; set; }
    }
}
