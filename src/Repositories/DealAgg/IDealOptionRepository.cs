/*
 * Declares the deal option contract on the generic int-keyed bases, plus async lookups by option
 * id and by owning deal id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IDealOptionRepository : IRepository, IReadonlyRepository<DealOption, int>, ICreateRepository<DealOption, int>, IDeleteRepository<DealOption, int>, IUpdateRepository<DealOption, int>
    {
        Task<DealOption> GetByIdAsync(int id);
        Task<IEnumerable<DealOption>> GetByDealIdAsync(int dealId);
    }
}
