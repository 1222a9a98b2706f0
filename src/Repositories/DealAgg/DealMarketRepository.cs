/*
 * Provides the inherited RepositoryBase operations for DealMarket and adds nothing; the
 * constructor only forwards the connection string name.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealMarketRepository : RepositoryBase<DealMarket, DealMarket, DealMarket, DealMarket, int>,
                                        IDealMarketRepository
    {
        public DealMarketRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {
        }
    }
}
