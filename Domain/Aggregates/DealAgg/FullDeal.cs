using System.Collections.Generic;
using Melvanex.Domain.Aggregates.MarketAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A deal with the names of its client, lead user and type, and its space types, markets and
    /// attachments.
    /// </summary>
    public class FullDeal : Deal
    {
        public string ClientName { get; set; }
        public string ClientShortName { get; set; }
        public string LeadUserDisplayName { get; set; }
        public string DealTypeName { get; set; }
        public DealType DealType { get; set; }
        public IEnumerable<SpaceType> SpaceTypes { get; set; }
        public IEnumerable<Market> Markets { get; set; }
        public IEnumerable<DealAttachment> Attachments { get; set; }
    }
}
