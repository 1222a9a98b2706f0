using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal market rows, with the base operations only.
    /// </summary>
    public interface IDealMarketRepository : IRepository, IReadonlyRepository<DealMarket, int>, ICreateRepository<DealMarket, int>, IDeleteRepository<DealMarket, int>, IUpdateRepository<DealMarket, int>
    {
    }
}
