using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    /// <summary>
    /// Repository for renewal strategy locale rows, with the base operations only.
    /// </summary>
    public interface IRenewalStrategyLocaleRepository : IRepository, IReadonlyRepository<RenewalStrategyLocale, int>, ICreateRepository<RenewalStrategyLocale, int>, IDeleteRepository<RenewalStrategyLocale, int>, IUpdateRepository<RenewalStrategyLocale, int>
    {
    }
}
