/*
 * Declares the query contract for FullSpace entities keyed by int. Besides the generic members
 * inherited from the base repository interfaces, it adds criteria searches, a stats query over a
 * similar filter set, and lookups by composite keys or by a batch of ids. Every added member
 * returns a Task, so callers await the results. It also extends IDisposable, so whoever obtains an
 * instance is responsible for disposing it.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    public interface IFullSpaceRepository : IRepository, IDisposable,
        IReadonlyRepository<FullSpace, int>,
        ICreateRepository<FullSpace, int>,
        IDeleteRepository<FullSpace, int>,
        IUpdateRepository<FullSpace, int>
    {
        /// <summary>
        /// Paged form of the criteria search: it takes the same filters and sort arguments as the
        /// overload below, plus pageNumber and pageSize. Range filters come as paired nullable
        /// From/To values, so either end can be passed as null on its own. availability and
        /// localeId are non-nullable and must always be supplied.
        /// </summary>
        Task<IEnumerable<FullSpace>> FindByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int availability,
            int? status,
            int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo,
            int[] towers, int[] spaceTypes,
            string[] cities, int[] marketIds,
            int localeId,
            string sortField, int sortDirection,
            int pageNumber, int pageSize);
        /// <summary>
        /// Same filters and sort arguments as the paged overload, but without pageNumber and
        /// pageSize.
        /// </summary>
        Task<IEnumerable<FullSpace>> FindByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int availability,
            int? status,
            int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo,
            int[] towers, int[] spaceTypes,
            string[] cities, int[] marketIds,
            int localeId,
            string sortField, int sortDirection);
        /// <summary>
        /// Returns a single SpaceStats rather than a collection and accepts a narrower filter set
        /// than FindByCriteriaAsync: it has no status, cities, marketIds, localeId or sort
        /// parameters.
        /// </summary>
        Task<SpaceStats> GetSpaceStatsByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int availability,
            int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo,
            int[] towers, int[] spaceTypes);
        /// <summary>
        /// Requires all three values, id, assetId and localeId, to identify one FullSpace.
        /// </summary>
        Task<FullSpace> GetFullByKeys(int id, int assetId, int localeId);
        /// <summary>
        /// Batch lookup that takes only an array of space ids, with no asset or locale argument.
        /// </summary>
        Task<IEnumerable<FullSpace>> GetFullByIds(int[] spaceIds);
    }
}
