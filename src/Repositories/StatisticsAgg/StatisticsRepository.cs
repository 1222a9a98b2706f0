/*
 * Fetches summary statistics for deals and tenants, one row per call, from predefined SQL texts.
 * Each public method opens its own context from the stored connection string name, sends an
 * anonymous parameter object and disposes the context once the first row is read. List filters
 * travel twice: once as the array and once as a 0/1 flag telling the query whether to apply that
 * filter, with null and empty arrays treated alike. Nothing but the connection string name is
 * shared between calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.StatisticsAgg;

namespace Melvanex.DataAccess.Repositories.StatisticsAgg
{
    public class StatisticsRepository : IStatisticsRepository
    {
        /// <summary>
        /// A name, not the connection string itself, handed to every new DbContext; it is set once
        /// in the constructor.
        /// </summary>
        private readonly string _connectionStringName;

        public StatisticsRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        /// <summary>
        /// Summary of active deals. The three deal methods take identical filters and differ only
        /// in the query text and the result type they map to.
        /// </summary>
        public async Task<ActiveDealsGlobalStats> GetActiveDealsGlobalStats(int? brokerId,
            int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes)
        {
            // A fresh context per call, released by using even when the query throws, so no
            // connection outlives the method.
            using (var context = new DbContext(_connectionStringName))
            {
                // Each filterByX flag is 0 when its array is null or has no elements, and 1
                // otherwise. Both spaceTypes = null and new int[0] give filterBySpaceTypes = 0,
                // while spaceTypes = {3, 7} gives 1. On arrays, Length == 0 and !Any() give the
                // same answer. brokerId, areaFrom and areaTo carry no flag and are passed as they
                // are, nulls included.
                var result = await context.QueryFirstAsync<ActiveDealsGlobalStats>(
                    StatisticsQueries.GetActiveDealsGlobalStats,
                    new
                    {
                        brokerId,
                        spaceTypes,
                        industries,
                        areaFrom,
                        areaTo,

                        filterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        filterByIndustries = (industries == null || industries.Length == 0) ? 0 : 1,
                        assetIds,
                        filterByAssetIds = ((assetIds == null) || !assetIds.Any()) ? 0 : 1,
                        cities,
                        filterByCities = ((cities == null) || !cities.Any()) ? 0 : 1,
                        marketIds,
                        filterByMarketIds = ((marketIds == null) || !marketIds.Any()) ? 0 : 1,
                        leadUserIds,
                        filterByLeadUserIds = ((leadUserIds == null) || !leadUserIds.Any()) ? 0 : 1,
                        dealTypes,
                        filterByDealTypes = ((dealTypes == null) || !dealTypes.Any()) ? 0 : 1
                    });

                return result;
            }
        }

        public async Task<ExecutedDealsGlobalStats> GetExecutedDealsGlobalStats(int? brokerId,
            int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                // Same parameter object and flag rule as the active-deal query; only the SQL and
                // the mapped type change. Keeping the three deal methods in step means editing
                // each one.
                var result = await context.QueryFirstAsync<ExecutedDealsGlobalStats>(
                    StatisticsQueries.GetExecutedDealsGlobalStats,
                    new
                    {
                        brokerId,
                        spaceTypes,
                        industries,
                        areaFrom,
                        areaTo,

                        filterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        filterByIndustries = (industries == null || industries.Length == 0) ? 0 : 1,
                        assetIds,
                        filterByAssetIds = ((assetIds == null) || !assetIds.Any()) ? 0 : 1,
                        cities,
                        filterByCities = ((cities == null) || !cities.Any()) ? 0 : 1,
                        marketIds,
                        filterByMarketIds = ((marketIds == null) || !marketIds.Any()) ? 0 : 1,
                        leadUserIds,
                        filterByLeadUserIds = ((leadUserIds == null) || !leadUserIds.Any()) ? 0 : 1,
                        dealTypes,
                        filterByDealTypes = ((dealTypes == null) || !dealTypes.Any()) ? 0 : 1
                    });

                return result;
            }
        }

        public async Task<DeadDealsGlobalStats> GetDeadDealsGlobalStats(int? brokerId,
            int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds,
            string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                // Dead-deal counterpart; its parameters and flags match the two deal methods above
                // one for one.
                var result = await context.QueryFirstAsync<DeadDealsGlobalStats>(
                    StatisticsQueries.GetDeadDealsGlobalStats,
                    new
                    {
                        brokerId,
                        spaceTypes,
                        industries,
                        areaFrom,
                        areaTo,

                        filterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        filterByIndustries = (industries == null || industries.Length == 0) ? 0 : 1,
                        assetIds,
                        filterByAssetIds = ((assetIds == null) || !assetIds.Any()) ? 0 : 1,
                        cities,
                        filterByCities = ((cities == null) || !cities.Any()) ? 0 : 1,
                        marketIds,
                        filterByMarketIds = ((marketIds == null) || !marketIds.Any()) ? 0 : 1,
                        leadUserIds,
                        filterByLeadUserIds = ((leadUserIds == null) || !leadUserIds.Any()) ? 0 : 1,
                        dealTypes,
                        filterByDealTypes = ((dealTypes == null) || !dealTypes.Any()) ? 0 : 1
                    });

                return result;
            }
        }

        /// <summary>
        /// Summary of tenants, with a different filter set from the deal methods: price, expiration
        /// and start ranges, a name and tower ids. status is always sent because it is not
        /// nullable.
        /// </summary>
        public async Task<ActiveTenantsGlobalStats> GetActiveTenantsGlobalStats(int[] assetIds, int? brokerId, int status,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? expirationFrom, DateTime? expirationTo, DateTime? startsFrom, DateTime? startsTo,
            string name, int[] towers, int[] spaceTypes, int[] industries, string[] cities, int[] marketIds)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                var query = StatisticsQueries.GetTenantGlobalStats;
                // Here the flags use Length == 0 and their own names (filterByTowerIds,
                // filterByCityIds and so on), which the tenant query must match. The scalar
                // filters, including name and the date and price bounds, have no flag. A
                // one-element cities array with towers = null gives filterByCityIds = 1 and
                // filterByTowerIds = 0.
                var result = await context.QueryFirstAsync<ActiveTenantsGlobalStats>(
                    query,
                    new
                    {
                        assetIds,
                        brokerId,
                        inPlacePriceFrom,
                        inPlacePriceTo,
                        expirationFrom,
                        expirationTo,
                        startsFrom,
                        startsTo,
                        status,
                        name,
                        towers,
                        spaceTypes,
                        industries,
                        cities,
                        marketIds,
                        filterByAssetIds = (assetIds == null || assetIds.Length == 0) ? 0 : 1,
                        filterByTowerIds = (towers == null || towers.Length == 0) ? 0 : 1,
                        filterBySpaceTypeIds = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        filterByIndustryIds = (industries == null || industries.Length == 0) ? 0 : 1,
                        filterByCityIds = (cities == null || cities.Length == 0) ? 0 : 1,
                        filterByMarketIds = (marketIds == null || marketIds.Length == 0) ? 0 : 1
                    });

                return result;
            }
        }
    }
}
