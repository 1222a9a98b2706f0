using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.BrokerAgg
{
    /// <summary>
    /// A brokerage, the owner of the records the other repositories scope by broker.
    /// </summary>
    public class Broker : AggregateRoot
    {
        [Required]
        public string Name { get; set; }
    }
}
