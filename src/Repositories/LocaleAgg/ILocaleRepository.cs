using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Repositories.LocaleAgg
{
    /// <summary>
    /// Repository for locale rows, with the base operations only.
    /// </summary>
    public interface ILocaleRepository : IRepository, IReadonlyRepository<Locale, int>, ICreateRepository<Locale, int>, IDeleteRepository<Locale, int>, IUpdateRepository<Locale, int>
    {
    }
}
