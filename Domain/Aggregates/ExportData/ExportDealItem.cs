using System.Collections.Generic;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.Domain.Aggregates.ExportData
{
    /// <summary>
    /// One deal of the export, with its markets, representatives and space types.
    /// </summary>
    public class ExportDealItem
    {
        public int Id { get; set; }
        public IEnumerable<DealFullMarket> Markets { get; set; }
        public IEnumerable<DealFullRepresentative> Representatives { get; set; }
        public IEnumerable<DealSpaceTypeLocalized> SpaceTypes { get; set; }
    }
}
