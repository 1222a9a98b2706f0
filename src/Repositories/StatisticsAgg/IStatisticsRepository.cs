/*
 * Declares asynchronous global statistic queries for deals and tenants; it extends no base
 * repository interface and has no disposal contract. The three deal methods take an identical
 * parameter list and differ only in their result type. The tenant query takes a different set
 * built around prices and dates.
 */
using System;
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.StatisticsAgg;

namespace Melvanex.DataAccess.Repositories.StatisticsAgg
{
    public interface IStatisticsRepository
    {
        /// <summary>
        /// brokerId and the area bounds are nullable; every other filter in the deal queries is an
        /// array.
        /// </summary>
        Task<ActiveDealsGlobalStats> GetActiveDealsGlobalStats(
            int? brokerId, int[] spaceTypes, int[] industries,
            int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes);

        Task<ExecutedDealsGlobalStats> GetExecutedDealsGlobalStats(
            int? brokerId, int[] spaceTypes, int[] industries,
            int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds,
            int[] dealTypes
        );

        Task<DeadDealsGlobalStats> GetDeadDealsGlobalStats(
            int? brokerId, int[] spaceTypes, int[] industries,
            int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds,
            int[] dealTypes
        );

        /// <summary>
        /// Unlike the deal queries, status is a required int here and name is a single string;
        /// there are no area range, leadUserIds or dealTypes filters.
        /// </summary>
        Task<ActiveTenantsGlobalStats> GetActiveTenantsGlobalStats(
            int[] assetIds, int? brokerId,
            int status,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? expirationFrom, DateTime? expirationTo,
            DateTime? startsFrom, DateTime? startsTo,
            string name,
            int[] towers, int[] spaceTypes,
            int[] industries, string[] cities, int[] marketIds
        );
    }
}
