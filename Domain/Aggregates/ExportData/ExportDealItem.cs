/*
 * Carries one deal's row for an export: client, industry, stage, type and lead user come as text,
 * and the markets, representatives and space types come as nested collections.
 */
using System;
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
        /// <summary>
        /// These collections have no initial value, so they stay null unless something fills them.
        /// </summary>
        public IEnumerable<DealFullMarket> Markets { get; set; }
        public IEnumerable<DealFullRepresentative> Representatives { get; set; }
        public IEnumerable<DealSpaceTypeLocalized> SpaceTypes { get; set; }
        public string ClientName { get; set; }
        public string IndustryName { get; set; }
        public string DealStageName { get; set; }
        public string DealTypeName { get; set; }
        public string LeadUserDisplayName { get; set; }
        /// <summary>
        /// The area figures, StartDate and DateDead are nullable and may be empty in a row;
        /// DateCreated always has a value.
        /// </summary>
        public decimal? RentableAreaMin { get; set; }
        public decimal? RentableAreaMax { get; set; }
        public decimal? RentableAreaDiscrete { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateDead { get; set; }
    }
}
