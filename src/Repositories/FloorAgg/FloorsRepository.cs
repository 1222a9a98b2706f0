/*
 * Reads the floor range of an asset through one query and leaves all other data access to the
 * generic repository base. The only added method opens a context, runs the query with the asset
 * and broker ids, and returns the first row it maps.
 */
using Dapper;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.FloorAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.FloorAgg
{
    public class FloorsRepository : RepositoryBase<Floor, Floor, Floor, Floor, int>, IFloorsRepository
    {
        #region Constructor
        public FloorsRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
        #endregion

        public async Task<FloorRange> GetFloorRangeByAssetAsync(int? assetId, int? brokerId)
        {
            using (IDbContext ctx = CreateContext())
            {
                var query = FloorQueries.FloorsGetRangeByAssetId;                
                // Both ids are passed unchanged, so a null asset or broker id reaches the query as
                // a null parameter rather than being dropped.
                var result = await ctx.QueryFirstAsync<FloorRange>(query, new {@assetId = assetId, @brokerId = brokerId });
                return result;
            }
        }        
    }
}
