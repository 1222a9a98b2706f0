/*
 * Gives SpaceTypeLocale the generic RepositoryBase behaviour keyed by int; the constructor only
 * forwards the connection string name, DefaultConnection unless given.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    public class SpaceTypeLocaleRepository : 
        RepositoryBase<SpaceTypeLocale, SpaceTypeLocale, SpaceTypeLocale, SpaceTypeLocale, int>,
        ISpaceTypeLocaleRepository
    {
        public SpaceTypeLocaleRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
    }
}
