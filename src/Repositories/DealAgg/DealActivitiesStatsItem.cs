/*
 * Holds one date with four integer counts, for inquiries, viewing, negotiating and under offer, as
 * a plain data row.
 */
using System;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealActivitiesStatsItem
    {
        public DateTime Date { get; set; }
        public int Inquiries { get; set; }
        public int Viewing { get; set; }
        public int Negotiating { get; set; }
        public int UnderOffer { get; set; }
    }
}
