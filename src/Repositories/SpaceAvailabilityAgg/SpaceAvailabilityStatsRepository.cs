/*
 * Writes and reads aggregated space-availability statistics through Dapper. Each method opens its
 * own context from the base class, runs one command or query, and disposes the context, so calls
 * share no state and need no order. Three update methods send area differences to SQL texts from
 * SpaceAvailabilityStatsQueries. Two methods call stored procedures by name, and one async method
 * reads statistics filtered by asset, market, city and broker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.SpaceAvailabilityAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAvailabilityAgg
{
    /// <summary>
    /// Passes SpaceAvailabilityStats for each entity type argument of the base, with int as the key
    /// type.
    /// </summary>
    public class SpaceAvailabilityStatsRepository : RepositoryBase<SpaceAvailabilityStats, SpaceAvailabilityStats, SpaceAvailabilityStats, SpaceAvailabilityStats, int>, ISpaceAvailabilityStatsRepository
    {
        public SpaceAvailabilityStatsRepository(string connectionStringName = "DefaultConnection") 
            : base(connectionStringName)
        {
        }

        /// <summary>
        /// Sends both the total-area and available-area differences in one command. The decimals
        /// are passed as given, so a negative difference goes to the query as negative.
        /// </summary>
        public void UpdateStats(DateTime date, decimal totalAreaDif, decimal availableAreaDif, int assetId, int brokerId)
        {
            using (var ctx = CreateContext())
            {
                var query = SpaceAvailabilityStatsQueries.UpdateStats;
                ctx.Execute(query,
                    new
                    {
                        Date = date,
                        TotalAreaDif = totalAreaDif,
                        AvailableAreaDif = availableAreaDif,
                        BrokerId = brokerId,
                        AssetId = assetId
                    });
            }
        }

        /// <summary>
        /// Follows the same pattern as UpdateStats but sends only TotalAreaDif, with no
        /// available-area value.
        /// </summary>
        public void UpdateTotalAreaStats(DateTime date, decimal totalAreaDif, int assetId, int brokerId)
        {
            using (var ctx = CreateContext())
            {
                var query = SpaceAvailabilityStatsQueries.UpdateTotalAreaStats;
                ctx.Execute(query,
                    new
                    {
                        Date = date,
                        TotalAreaDif = totalAreaDif,
                        BrokerId = brokerId,
                        AssetId = assetId
                    });
            }
        }

        public void UpdateAvailabilityAreaStats(DateTime date, decimal areaDif, int assetId, int brokerId)
        {
            using (var ctx = CreateContext())
            {
                // The difference is bound under the name AreaDif here, not AvailableAreaDif as in
                // UpdateStats.
                var query = SpaceAvailabilityStatsQueries.UpdateTotalAvailabilityStats;
                ctx.Execute(query,
                    new
                    {
                        Date = date,
                        AreaDif = areaDif,
                        BrokerId = brokerId,
                        AssetId = assetId
                    });
            }
        }

        public void SetupAvailabilityStatsForAsset(DateTime? date, int assetId, int brokerId)
        {
            using (var ctx = CreateContext())
            {
                // DynamicParameters takes the names exactly as written, including the doubled @
                // prefix. A null date is added as a null value.
                var queryArgs = new DynamicParameters();
                queryArgs.Add("@@AssetId", assetId);
                queryArgs.Add("@@BrokerId", brokerId);
                queryArgs.Add("@@Date", date);

                // Runs as a stored procedure rather than SQL text, with null passed for the
                // transaction.
                ctx.Execute("setupAvailabilityForAsset", queryArgs, null, CommandType.StoredProcedure);
            }
        }

        public void ProcessExpiredContracts(int? assetId, bool forToday)
        {
            using (var ctx = CreateContext())
            {
                var queryArgs = new DynamicParameters();
                // A null assetId is passed through unchanged alongside the forToday flag.
                queryArgs.Add("@@assetId", assetId);
                queryArgs.Add("@@forToday", forToday);

                ctx.Execute("processExpiredContracts", queryArgs, null, CommandType.StoredProcedure);
            }
        }

        public async Task<IEnumerable<SpaceAvailabilityStats>> GetStatsAsync(int[] assets, int[] markets, string[] cities, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var query = SpaceAvailabilityStatsQueries.GetAvailabilityStats;
                // Each Use flag is true only when its array has at least one element. For example,
                // markets set to either null or new int[0] gives UseMarkets = false, so null and
                // empty filters reach the query the same way.
                var result = await ctx.QueryAsync<SpaceAvailabilityStats>(query, new
                {
                    Assets = assets,
                    Markets = markets,
                    Cities = cities,
                    BrokerId = brokerId,
                    UseAssets = assets != null && assets.Length > 0,
                    UseMarkets = markets != null && markets.Length > 0,
                    UseCities = cities != null && cities.Length > 0
                });
                // The query is awaited before the using block disposes the context.
                return result;
            }
        }
    }
}
