using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;

namespace Melvanex.DataAccess.Repositories.ExecutedDealAgg
{
    /// <summary>
    /// Repository for executed contract rows, with the base operations only.
    /// </summary>
    public interface IExecutedContractRepository : IRepository, IReadonlyRepository<ExecutedContract, int>, ICreateRepository<ExecutedContract, int>, IDeleteRepository<ExecutedContract, int>, IUpdateRepository<ExecutedContract, int>
    {
    }
}
