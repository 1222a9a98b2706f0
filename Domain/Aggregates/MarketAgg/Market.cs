using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.MarketAgg
{
    /// <summary>
    /// A market, the region assets and deals are placed in.
    /// </summary>
    public class Market : AggregateRoot
    {
        [Required]
        public string Name { get; set; }
    }
}
