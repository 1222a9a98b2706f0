/*
 * Declares the contract for ExecutedMasterContract. Its bases are IRepository plus the generic
 * read, create and delete bases, with no update base, and it adds a lookup by deal id.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.ExecutedDealAgg
{
    public interface IExecutedMasterContractRepository : IRepository, IReadonlyRepository<ExecutedMasterContract, int>, ICreateRepository<ExecutedMasterContract, int>, IDeleteRepository<ExecutedMasterContract, int>
    {
        Task<ExecutedMasterContract> GetByDealId(int dealId);
    }
}
