/*
 * Loads the executed master contract of a deal together with its client and its contracts, using
 * one multi-result query from ExecutedDealQueries, alongside the inherited RepositoryBase
 * operations.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;

namespace Melvanex.DataAccess.Repositories.ExecutedDealAgg
{
    public class ExecutedMasterContractRepository : RepositoryBase<ExecutedMasterContract, ExecutedMasterContract, ExecutedMasterContract, ExecutedMasterContract, int>, IExecutedMasterContractRepository
    {
        public ExecutedMasterContractRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {
        }
        public async Task<ExecutedMasterContract> GetByDealId(int dealId)
        {
            using (var ctx = CreateContext())
            using (var multi = ctx.QueryMultiple(
                ExecutedDealQueries.GetExecutedMasterContractByDealId,
                new
                {
                    DealId = dealId
                }))
            {
                var masterContract = await multi.ReadFirstOrDefaultAsync<ExecutedMasterContract>();
                // Result sets must be read in the order the query returns them: master contract,
                // then client, then contracts. When no master contract exists, the later sets are
                // left unread and null is returned.
                if (masterContract != null)
                {
                    masterContract.Client = await multi.ReadFirstOrDefaultAsync<Client>();
                    masterContract.Contracts = await multi.ReadAsync<ExecutedContract>();
                }
                return masterContract;
            }
        }
    }
}
