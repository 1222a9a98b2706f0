/*
 * Repository over DealSpaceType whose only member is a constructor passing the connection string
 * name, "DefaultConnection" by default, to RepositoryBase.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealSpaceTypeRepository : RepositoryBase<DealSpaceType, DealSpaceType, DealSpaceType, DealSpaceType, int>, IDealSpaceTypeRepository
    {
        public DealSpaceTypeRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }
    }
}
