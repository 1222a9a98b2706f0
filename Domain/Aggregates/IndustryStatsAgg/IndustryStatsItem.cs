using System.Collections.Generic;

namespace Melvanex.Domain.Aggregates.IndustryStatsAgg
{
    /// <summary>
    /// The let area of one industry, with its tenants; a null industry gathers tenants without one.
    /// </summary>
    public class IndustryStatsItem
    {
        public int? IndustryId { get; set; }
        public IEnumerable<IndustryStatsTenant> Tenants { get; set; }
        public string IndustryName { get; set; }
        public decimal RentableArea { get; set; }
    }
}
