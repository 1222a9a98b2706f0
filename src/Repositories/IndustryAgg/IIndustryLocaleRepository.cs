using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.IndustryAgg;

namespace Melvanex.DataAccess.Repositories.IndustryAgg
{
    /// <summary>
    /// Repository for industry locale rows, with the base operations only.
    /// </summary>
    public interface IIndustryLocaleRepository : IRepository, IReadonlyRepository<IndustryLocale, int>, ICreateRepository<IndustryLocale, int>, IDeleteRepository<IndustryLocale, int>, IUpdateRepository<IndustryLocale, int>
    {
    }
}
