/*
 * Loads statistics for assets through the SQL texts in AssetStatisticsQueries. It keeps only the
 * connection string name, opens a new DbContext from it for each call, and disposes that context
 * once the query finishes. It has no base class and uses no unit of work.
 */
#region

using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.DataAccess.Queries;

#endregion

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
    public class AssetStatisticsRepository : IAssetStatisticsRepository
    {
        private readonly string _connectionStringName;

        public AssetStatisticsRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        public async Task<AssetStatistics> GetByIdAsync(int assetId)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                var sql = AssetStatisticsQueries.AssetGetStatistics;
                return await context.QueryFirstAsync<AssetStatistics>(sql, new { assetId });
            }
        }

        /// <summary>
        /// Both ids are nullable and are passed unchanged, so the query text decides how a missing
        /// assetId or brokerId affects the first row returned.
        /// </summary>
        public async Task<AssetExtendedStatistics> GetExtendedAsync(int? assetId, int? brokerId)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                var sql = AssetStatisticsQueries.AssetGetExtendedStatistics;
                return await context.QueryFirstAsync<AssetExtendedStatistics>(sql, new { assetId, brokerId });
            }
        }
    }
}
