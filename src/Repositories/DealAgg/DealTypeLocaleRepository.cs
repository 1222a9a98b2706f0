/*
 * Exposes DealTypeLocale records through RepositoryBase, using DealTypeLocale for all four entity
 * type arguments and int as key, and handing the connection string name to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealTypeLocaleRepository
        : RepositoryBase<DealTypeLocale, DealTypeLocale, 
        DealTypeLocale, DealTypeLocale, int>,
          IDealTypeLocaleRepository
    {
        public DealTypeLocaleRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {

        }
    }
}
