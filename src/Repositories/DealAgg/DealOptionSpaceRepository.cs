/*
 * Supplies DealOptionSpace with the generic RepositoryBase operations alone, forwarding the
 * connection string name, "DefaultConnection" unless given, to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealOptionSpaceRepository :
        RepositoryBase<DealOptionSpace, DealOptionSpace, DealOptionSpace, DealOptionSpace, int>,
        IDealOptionSpaceRepository
    {
        public DealOptionSpaceRepository(string connectionStringName = "DefaultConnection") : base(
            connectionStringName)
        {
        }
    }
}
