using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Repositories.LocaleAgg
{
    /// <summary>
    /// Repository for localized locale rows, with the base operations only.
    /// </summary>
    public interface ILocalizedLocaleRepository : IRepository, IReadonlyRepository<LocalizedLocale, int>, ICreateRepository<LocalizedLocale, int>, IDeleteRepository<LocalizedLocale, int>, IUpdateRepository<LocalizedLocale, int>
    {
    }
}
