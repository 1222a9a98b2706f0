using Melvanex.Domain.Aggregates.MarketAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Links a deal to a market it looks in.
    /// </summary>
    public class DealMarket : AggregateRoot
    {
        public int DealId { get; set; }
        public int MarketId { get; set; }
        public Market Market { get; set; }
    }
}
