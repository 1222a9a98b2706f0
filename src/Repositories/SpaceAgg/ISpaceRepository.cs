/*
 * Declares the repository contract for Space entities keyed by int. On top of the inherited
 * generic operations, it adds queries for available spaces, a space with its contract, filtered
 * statistics and a vacancy check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    public interface ISpaceRepository: IRepository, IDisposable,
        IReadonlyRepository<Space, int>,
        ICreateRepository<Space, int>,
        IDeleteRepository<Space, int>,
        IUpdateRepository<Space, int>
    {
        /// <summary>
        /// assetId and assetObjectId are required while brokerId may be null.
        /// </summary>
        Task<IEnumerable<Space>> GetAvailableSpaces(int? brokerId, int assetId, int assetObjectId, int[] spaceTypes);
        /// <summary>
        /// Returns a FullSpace rather than a Space, taking a nullable brokerId alongside the space
        /// id.
        /// </summary>
        Task<FullSpace> GetSpaceWithContract(int spaceId, int? brokerId);
        /// <summary>
        /// Takes the same filter set as the FullSpace criteria search, minus sorting and paging,
        /// and returns a single SpaceStatistic.
        /// </summary>
        Task<SpaceStatistic> GetSpaceStatsAsync(int[] assetIds, int? brokerId, int availability, int? status,
            int? areaFrom, int? areaTo, decimal? askingPriceFrom, decimal? askingPriceTo,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo,
            int[] towers, int[] spaceTypes,
            string[] cities, int[] marketIds,
            int localeId);

        /// <summary>
        /// startsAt is required while endsAt is nullable; currentMasterContractId and brokerId
        /// default to null, so callers can omit them.
        /// </summary>
        Task<bool> IsSpaceVacant(int spaceId, DateTime startsAt, DateTime? endsAt, int? currentMasterContractId = null, int? brokerId = null);
    }
}
