using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RoleAgg;

namespace Melvanex.DataAccess.Repositories.RoleAgg
{
    /// <summary>
    /// Repository for role rows, with the base operations only.
    /// </summary>
    public interface IRoleRepository : IRepository, IReadonlyRepository<Role, int>, ICreateRepository<Role, int>, IDeleteRepository<Role, int>, IUpdateRepository<Role, int>
    {
    }
}
