/*
 * Supplies ExecutedContract with the inherited RepositoryBase operations only, forwarding the
 * connection string name, "DefaultConnection" by default, to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;

namespace Melvanex.DataAccess.Repositories.ExecutedDealAgg
{
    public class ExecutedContractRepository : RepositoryBase<ExecutedContract, ExecutedContract, ExecutedContract, ExecutedContract, int>, IExecutedContractRepository
    {
        public ExecutedContractRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {

        }
    }
}
