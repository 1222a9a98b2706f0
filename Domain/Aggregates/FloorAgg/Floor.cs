namespace Melvanex.Domain.Aggregates.FloorAgg
{
    /// <summary>
    /// A floor of a tower.
    /// </summary>
    public class Floor : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int AssetId { get; set; }
        public int AssetObjectId { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
    }
}
