/*
 * Gives RoleLocale the generic RepositoryBase behaviour keyed by int, forwarding the connection
 * string name, DefaultConnection by default.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RoleAgg;

namespace Melvanex.DataAccess.Repositories.RoleAgg
{
    public class RoleLocaleRepository :
        RepositoryBase<RoleLocale, RoleLocale, RoleLocale, RoleLocale, int>,
        IRoleLocaleRepository
    {
        public RoleLocaleRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {
        }
    }
}
