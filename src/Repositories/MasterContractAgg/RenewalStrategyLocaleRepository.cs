/*
 * Gives RenewalStrategyLocale the generic RepositoryBase behaviour, with int as key; the
 * constructor only forwards the connection string name, DefaultConnection unless given.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    public class RenewalStrategyLocaleRepository :
        RepositoryBase<RenewalStrategyLocale, RenewalStrategyLocale, RenewalStrategyLocale, RenewalStrategyLocale, int>,
        IRenewalStrategyLocaleRepository
    {
        public RenewalStrategyLocaleRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
    }
}
