/*
 * Repository for brokers that only forwards the connection string name, defaulting to the shared
 * default, to the base class.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.BrokerAgg;

namespace Melvanex.DataAccess.Repositories.BrokerAgg
{
    public class BrokerRepository : RepositoryBase<Broker, Broker, Broker, Broker, int>, IBrokerRepository
    {
        #region Constructor

        public BrokerRepository(string connectionStringName = DataAccessConstants.DefaultConnectionName)
            : base(connectionStringName)
        { }

        #endregion
    }
}
