using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RoleAgg;

namespace Melvanex.DataAccess.Repositories.RoleAgg
{
    /// <summary>
    /// Repository for role locale rows, with the base operations only.
    /// </summary>
    public interface IRoleLocaleRepository : IRepository, IReadonlyRepository<RoleLocale, int>, ICreateRepository<RoleLocale, int>, IDeleteRepository<RoleLocale, int>, IUpdateRepository<RoleLocale, int>
    {
    }
}
