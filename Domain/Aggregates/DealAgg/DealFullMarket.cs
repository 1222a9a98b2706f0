using Melvanex.Domain.Aggregates.MarketAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal's link to a market, with the market.
    /// </summary>
    public class DealFullMarket
    {
        public int Id { get; set; }
        public int DealId { get; set; }
        public Market Market { get; set; }
    }
}
