/*
 * Declares the master contract repository contract on the generic int-keyed bases. It adds a query
 * that returns master contracts without their contracts, asset-id lookups in async and sync forms,
 * and tenant global stats over asset, city, market and broker filters.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.GlobalStatsAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    public interface IMasterContractRepository : IRepository, IReadonlyRepository<MasterContract, int>, ICreateRepository<MasterContract, int>, IDeleteRepository<MasterContract, int>, IUpdateRepository<MasterContract, int>
    {
        Task<IEnumerable<MasterContract>> GetMasterContractWithoutContracts(int[] masterContractIds);
        /// <summary>
        /// Returns a collection of asset ids for one master contract id, not a single int.
        /// </summary>
        Task<IEnumerable<int>> GetAssetIdByMasterContractId(int id);
        /// <summary>
        /// Synchronous twin of GetAssetIdByMasterContractId, returning the same shape directly
        /// instead of as a Task.
        /// </summary>
        IEnumerable<int> GetAssetIdByMasterContractIdSync(int id);
        Task<TenantsGlobalStats> GetGlobalStatsAsync(int[] assetIds, string[] cities, int[] marketIds, int? brokerId);
    }
}
