/*
 * Gives Role the generic RepositoryBase behaviour keyed by int; the constructor just forwards the
 * connection string name.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RoleAgg;

namespace Melvanex.DataAccess.Repositories.RoleAgg
{
    public class RoleRepository :
        RepositoryBase<Role, Role, Role, Role, int>,
        IRoleRepository
    {
        public RoleRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {
        }
    }
}
