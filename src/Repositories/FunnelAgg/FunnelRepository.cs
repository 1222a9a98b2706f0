/*
 * Computes funnel deal statistics with one query that takes a start date, an optional broker and
 * three optional filter lists. Each call opens its own context from the stored connection string
 * name. The context is disposed when the awaited query has returned its single mapped row.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.FunnelAgg;

namespace Melvanex.DataAccess.Repositories.FunnelAgg
{
    public class FunnelRepository : IFunnelRepository
    {
        #region Constructor
        private readonly string _connectionStringName;

        public FunnelRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }
        #endregion

        public async Task<FunnelDealStats> GetDealStats(
            DateTime startDate, 
            int[] assetIds, 
            int[] marketIds, 
            string[] cities,
            int? brokerId)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                var result = await context.QueryFirstAsync<FunnelDealStats>(
                    FunnelQueries.DealsGetStats, new
                    {
                        @startDate = startDate,
                        @brokerId = brokerId,
                        marketsAny = marketIds != null && marketIds.Any() ? 1 : 0,
                        @marketIds = marketIds,
                        citiesAny = cities != null && cities.Any() ? 1 : 0,
                        @cities = cities,
                        assetsAny = assetIds != null && assetIds.Any() ? 1 : 0,
                        @assetIds = assetIds
                    });
                return result;
            }
        }

    }
}
