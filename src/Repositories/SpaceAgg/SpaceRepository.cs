/*
 * Serves space queries: available spaces, one space joined to its contract and master contract,
 * filtered statistics and a vacancy check. Each method opens its own context through CreateContext
 * and sends an anonymous parameter object to a SpaceQueries or SpaceStatisticsQueries statement.
 * The context is disposed after the awaited result arrives. Optional array filters are paired with
 * 0 or 1 flags so the SQL can skip a filter when no values are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    public class SpaceRepository :
        RepositoryBase<Space, Space, Space, Space, int>,
        ISpaceRepository
    {
        public SpaceRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Space>> GetAvailableSpaces(int? brokerId, int assetId, int assetObjectId,
            int[] spaceTypes)
        {
            using (var ctx = CreateContext())
            {
                // filterBySpaceTypes is 1 only when spaceTypes has at least one item; null and
                // empty both give 0.
                return await ctx.QueryAsync<Space>(SpaceQueries.SpacesGetAvailable,
                    new
                    {
                        assetId,
                        assetObjectId,
                        brokerId,
                        spaceTypes,
                        filterBySpaceTypes = spaceTypes != null && spaceTypes.Any() ? 1 : 0
                    });
            }
        }

        /// <inheritdoc />
        public async Task<FullSpace> GetSpaceWithContract(int spaceId, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                // Each row is split into a FullSpace, a Contract and a MasterContract, and the
                // lambda links them and returns the space.
                var result = await ctx.QueryAsync<FullSpace, Contract, MasterContract, FullSpace>(SpaceQueries.SpacesGetSingleWithContract,
                  (space, contract, masterContract) =>
                  {
                      // The contract is attached only when both parts are present. A row with a
                      // contract but no master contract leaves space.Contract unset.
                      if (masterContract != null && contract != null)
                      {
                          contract.MasterContract = masterContract;
                          space.Contract = contract;
                      }
                      return space;
                  },
                  new { Id = spaceId, BrokerId = brokerId });

                // Only the first mapped space is kept; when the query returns no rows, the result
                // is the default value.
                return result.FirstOrDefault();
            }
        }

        /// <inheritdoc />
        public async Task<SpaceStatistic> GetSpaceStatsAsync(int[] assetIds, int? brokerId, int availability, int? status, int? areaFrom, int? areaTo, decimal? askingPriceFrom, decimal? askingPriceTo, decimal? inPlacePriceFrom, decimal? inPlacePriceTo, DateTime? contractExpirationFrom, DateTime? contractExpirationTo, int? floorFrom, int? floorTo, int[] towers, int[] spaceTypes, string[] cities, int[] marketIds, int localeId)
        {
            using (var ctx = CreateContext())
            {
                // The five filterBy flags follow one rule: 0 for a null or empty array and 1
                // otherwise, so towers = { 2 } gives filterByTowers = 1. The nullable range
                // bounds, availability, status and localeId go through unchanged.
                return await ctx.QueryFirstAsync<SpaceStatistic>(SpaceStatisticsQueries.SpaceGetStatistics, new
                {
                    assetIds,
                    brokerId,
                    areaFrom,
                    areaTo,
                    askingPriceFrom,
                    askingPriceTo,
                    inPlacePriceFrom,
                    inPlacePriceTo,
                    contractExpirationFrom,
                    contractExpirationTo,
                    floorFrom,
                    floorTo,
                    availability,
                    towers,
                    spaceTypes,
                    status,
                    filterByTowers = towers == null || towers.Length == 0 ? 0 : 1,
                    filterBySpaceTypes = spaceTypes == null || spaceTypes.Length == 0 ? 0 : 1,
                    filterByCities = cities == null || cities.Length == 0 ? 0 : 1,
                    filterByMarkets = marketIds == null || marketIds.Length == 0 ? 0 : 1,
                    filterByAssets = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                    cities,
                    marketIds,
                    localeId
                });
            }
        }

        /// <inheritdoc />
        public async Task<bool> IsSpaceVacant(int spaceId, DateTime startsAt, DateTime? endsAt,
            int? currentMasterContractId, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var result = await ctx.QueryFirstOrDefaultAsync<Contract>(SpaceQueries.SpaceCheckIfVacant,
                    new
                    {
                        spaceId,
                        brokerId,
                        startsAt,
                        endsAt,
                        currentMasterContractId
                    });
                // The query looks for a contract row, and the space counts as vacant only when
                // none comes back; any returned row gives false.
                return result == null;
            }
        }
    }
}
