/*
 * Declares the deal repository contract on the generic int-keyed bases for Deal. It has a wide,
 * paged and sorted search, stats over a narrower filter set, and helper lookups for space types,
 * viewing-stage deals, asset objects and lead users. Two id lookups are scoped by a nullable
 * broker id, and one of them is synchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IDealRepository : IRepository, IReadonlyRepository<Deal, int>, ICreateRepository<Deal, int>, IDeleteRepository<Deal, int>, IUpdateRepository<Deal, int>
    {
        /// <summary>
        /// Its filters include stages, space types, industries, a nullable area range, assets,
        /// cities, markets, lead users and deal types. It also takes a sort, paging, a localeId and
        /// an isDead flag.
        /// </summary>
        Task<IEnumerable<Deal>> FindByCriteria(int? brokerId, int[] stages, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds, string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes, string sortField, int sortDirection, int pageNumber, int pageSize, int localeId, bool isDead);
        /// <summary>
        /// Takes a narrower filter set than FindByCriteria: there are no stages, cities, markets,
        /// lead users, sort or paging. Its assetId parameter is an array despite the singular name.
        /// </summary>
        Task<DealStats> GetStats(int? brokerId, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetId);
        Task<IEnumerable<DealSpaceType>> GetSpaceTypesByDealIds(int[] deals);
        Task<IEnumerable<Deal>> GetDealsInViewingStageStats(int[] marketIds, string[] cities, int[] assetIds, int? brokerId);
        Task<IEnumerable<DealsViewingStatsAssetObjectItem>> GetAssetObjectsWithinDeals(int? brokerId, int[] dealIds);
        Task<IEnumerable<User>> GetDealLeadUsers(int? brokerId);
        /// <summary>
        /// Synchronous, returning ids directly rather than a Task.
        /// </summary>
        IEnumerable<int> GetDealIdsByAssetId(int? brokerId, int assetId);
        /// <summary>
        /// Needs both the asset id and the space id, plus the nullable broker id.
        /// </summary>
        Task<IEnumerable<int>> GetDealIdsBySpaceId(int? brokerId, int assetId, int spaceId);
    }
}
