/*
 * Declares a read-only funnel contract that returns deal stats counted from a start date, filtered
 * by assets, markets, cities and a nullable broker id.
 */
using System;
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.FunnelAgg;

namespace Melvanex.DataAccess.Repositories.FunnelAgg
{
    public interface IFunnelRepository
    {
        Task<FunnelDealStats> GetDealStats(DateTime startDate, int[] assetIds, int[] marketIds, string[] cities, int? brokerId);
    }
}
