/*
 * Supplies DealOptionObject with the generic RepositoryBase operations alone; its constructor
 * passes the connection string name, "DefaultConnection" by default, to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealOptionObjectRepository :
        RepositoryBase<DealOptionObject, DealOptionObject, DealOptionObject, DealOptionObject, int>,
        IDealOptionObjectRepository
    {
        public DealOptionObjectRepository(string connectionStringName = "DefaultConnection") : base(
            connectionStringName)
        {
        }
    }
}
