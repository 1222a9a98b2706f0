/*
 * Exposes DealStageLocale records through RepositoryBase, using DealStageLocale for all four
 * entity type arguments and int as key, and handing the connection string name to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealStageLocaleRepository
        : RepositoryBase<DealStageLocale, DealStageLocale, DealStageLocale, DealStageLocale, int>,
        IDealStageLocaleRepository
    {
        public DealStageLocaleRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        {

        }
    }
}
