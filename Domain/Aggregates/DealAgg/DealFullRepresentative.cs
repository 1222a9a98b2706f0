using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal's link to a representative, with the representative's details.
    /// </summary>
    public class DealFullRepresentative
    {
        public int DealId { get; set; }
        public Representative Details { get; set; }
    }
}
