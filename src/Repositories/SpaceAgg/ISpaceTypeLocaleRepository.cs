using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    /// <summary>
    /// Repository for space type locale rows, with the base operations only.
    /// </summary>
    public interface ISpaceTypeLocaleRepository : IRepository, IReadonlyRepository<SpaceTypeLocale, int>, ICreateRepository<SpaceTypeLocale, int>, IDeleteRepository<SpaceTypeLocale, int>, IUpdateRepository<SpaceTypeLocale, int>
    {
    }
}
