/*
 * Reads rollover statistics in a summary form and a detailed form without deriving from
 * RepositoryBase. It keeps only the connection string name and builds a new Base.DbContext for
 * each call. Both methods send the same parameter shape to different RolloverQueries statements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.RolloverAgg;

namespace Melvanex.DataAccess.Repositories.RolloverAgg
{
    public class RolloverRepository : IRolloverRepository
    {
        /// <summary>
        /// Set once in the constructor and reused for every context, so each call connects through
        /// the same named connection string.
        /// </summary>
        private readonly string _connectionStringName;
        public RolloverRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        public async Task<IEnumerable<RolloverItem>> Get(int[] assetIds, string[] cities, int[] marketIds, int? brokerId)
        {
            using (var context = new Base.DbContext(_connectionStringName))
            {
                return await context.QueryAsync<RolloverItem>(RolloverQueries.GetRolloverStats, 
                    new
                    {
                        BrokerId = brokerId,
                        AssetIdCount = assetIds != null && assetIds.Any() ? 1 : 0,
                        AssetIds = assetIds,
                        MarketCount = marketIds != null && marketIds.Any() ? 1 : 0,
                        MarketIds = marketIds,
                        SpecificCities = cities != null && cities.Any() ? 1 : 0,
                        Cities = cities
                    });
            }
        }

        public async Task<IEnumerable<RolloverItemDetails>> GetDetails(int[] assetIds, string[] cities, int[] marketIds, int? brokerId)
        {
            using (var context = new Base.DbContext(_connectionStringName))
            {
                // Uses the same flags and parameter names as Get, so a change to one parameter set
                // needs the matching change here.
                return await context.QueryAsync<RolloverItemDetails>(RolloverQueries.GetRolloverStatsDetails,
                    new
                    {
                        BrokerId = brokerId,
                        AssetIdCount = assetIds != null && assetIds.Any() ? 1 : 0,
                        AssetIds = assetIds,
                        MarketCount = marketIds != null && marketIds.Any() ? 1 : 0,
                        MarketIds = marketIds,
                        SpecificCities = cities != null && cities.Any() ? 1 : 0,
                        Cities = cities
                    });
            }
        }
    }
}
