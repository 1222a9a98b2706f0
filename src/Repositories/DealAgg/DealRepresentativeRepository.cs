/*
 * Repository over DealRepresentative with no members beyond a constructor that hands a connection
 * string name, by default "DefaultConnection", to RepositoryBase.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealRepresentativeRepository : RepositoryBase<DealRepresentative, DealRepresentative, DealRepresentative, DealRepresentative, int>, IDealRepresentativeRepository
    {
        public DealRepresentativeRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }
    }
}
