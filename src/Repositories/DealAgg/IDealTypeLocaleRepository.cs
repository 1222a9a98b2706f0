using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal type locale rows, with the base operations only.
    /// </summary>
    public interface IDealTypeLocaleRepository : IRepository, IReadonlyRepository<DealTypeLocale, int>, ICreateRepository<DealTypeLocale, int>, IDeleteRepository<DealTypeLocale, int>, IUpdateRepository<DealTypeLocale, int>
    {
    }
}
