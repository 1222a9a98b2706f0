using System.Collections.Generic;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// One set of towers and spaces offered to a deal's client.
    /// </summary>
    public class DealOption : AggregateRoot
    {
        public int DealId { get; set; }
        public IList<DealOptionObject> Objects { get; set; }
    }
}
