using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.BrokerAgg;

namespace Melvanex.DataAccess.Repositories.BrokerAgg
{
    /// <summary>
    /// Repository for broker rows, with the base operations only.
    /// </summary>
    public interface IBrokerRepository : IRepository, IReadonlyRepository<Broker, int>, ICreateRepository<Broker, int>, IDeleteRepository<Broker, int>, IUpdateRepository<Broker, int>
    {
    }
}
