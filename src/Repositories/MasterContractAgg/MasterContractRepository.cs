/*
 * Queries master contracts and their statistics. Each method opens a short-lived context, runs one
 * ContractQueries statement and disposes the context when the result is back. The asset id lookup
 * exists in an awaitable form and a blocking form that share one query and one parameter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.GlobalStatsAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    public class MasterContractRepository :
        RepositoryBase<MasterContract, MasterContract, MasterContract, MasterContract, int>,
        IMasterContractRepository
    {
        public MasterContractRepository(string connectionStringName = "DefaultConnection")
             : base(connectionStringName)
        {
        }

        /// <inheritdoc />
        public async Task<IEnumerable<MasterContract>> GetMasterContractWithoutContracts(int[] masterContractIds)
        {
            using (var ctx = CreateContext())
            {
                // masterContractIds is sent whole as one parameter, and the array is not checked
                // for null or emptiness here.
                return await ctx.QueryAsync<MasterContract>(ContractQueries.MasterContractGetEmpty,
                    new
                    {
                        masterContractIds
                    });
            }
        }

        public async Task<IEnumerable<int>> GetAssetIdByMasterContractId(int id)
        {
            using (var ctx = CreateContext())
            {
                return await ctx.QueryAsync<int>(ContractQueries.MasterContractGetAssetIdsByMasterContractId,
                    new
                    {
                        id
                    });
            }
        }

        /// <summary>
        /// Blocking twin of GetAssetIdByMasterContractId for callers that can't await; it sends the
        /// same query with the same id parameter.
        /// </summary>
        public IEnumerable<int> GetAssetIdByMasterContractIdSync(int id)
        {
            using (var ctx = CreateContext())
            {
                return ctx.Query<int>(ContractQueries.MasterContractGetAssetIdsByMasterContractId,
                    new
                    {
                        id
                    });
            }
        }

        /// <inheritdoc />
        public async Task<TenantsGlobalStats> GetGlobalStatsAsync(int[] assetIds, string[] cities, int[] marketIds, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                // Each filterBy flag is 0 when its array is null or empty and 1 otherwise, so the
                // query can tell "no filter" from a filter. For example, assetIds = new int[0]
                // gives filterByAssets = 0, while { 7 } gives 1. brokerId goes through as is, null
                // included.
                return await ctx.QueryFirstAsync<TenantsGlobalStats>(ContractQueries.MasterContractsGetGlobalStats, new
                {
                    assetIds,
                    marketIds,
                    cities,
                    brokerId,
                    filterByAssets = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                    filterByMarkets = marketIds == null || marketIds.Length == 0 ? 0 : 1,
                    filterByCities = cities == null || cities.Length == 0 ? 0 : 1
                });
            }
        }
    }
}
