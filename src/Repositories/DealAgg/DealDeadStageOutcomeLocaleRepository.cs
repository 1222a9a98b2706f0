/*
 * Repository for DealDeadStageOutcomeLocale records that adds no members of its own; it only
 * forwards a connection string name, "DefaultConnection" unless given, to RepositoryBase.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealDeadStageOutcomeLocaleRepository : RepositoryBase<DealDeadStageOutcomeLocale, DealDeadStageOutcomeLocale, DealDeadStageOutcomeLocale, DealDeadStageOutcomeLocale, int>, IDealDeadStageOutcomeLocaleRepository
    {
        public DealDeadStageOutcomeLocaleRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }
    }
}
