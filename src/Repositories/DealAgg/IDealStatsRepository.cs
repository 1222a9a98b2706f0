/*
 * Declares a read-only deal statistics contract: stage stats over asset, market and city filters,
 * plus top deals, recent deals and activity stats scoped by a nullable broker id.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.DealAgg;
using System.Collections.Generic;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IDealStatsRepository
    {
        Task<DealsStagesStats> GetDealStagesStats(int[] assetIds, int[] marketIds, string[] cities, int? brokerId);
        /// <summary>
        /// Takes the stages as an IList of DealStages values rather than int ids, plus a localeId.
        /// </summary>
        Task<IEnumerable<Deal>> GetTopDeals(IList<DealStages> dealStages, int? brokerId, int localeId);
        Task<IEnumerable<RecentDeal>> GetRecentDeals(int? brokerId);
        Task<IEnumerable<DealActivitiesStatsItem>> GetActivitiesStats(int? brokerId);
    }
}
