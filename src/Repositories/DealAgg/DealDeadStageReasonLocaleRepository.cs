/*
 * Exposes only the inherited RepositoryBase operations for DealDeadStageReasonLocale, with the
 * connection string name defaulting to "DefaultConnection" and handed to the base constructor.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealDeadStageReasonLocaleRepository :
        RepositoryBase<DealDeadStageReasonLocale, DealDeadStageReasonLocale, DealDeadStageReasonLocale,
            DealDeadStageReasonLocale, int>,
        IDealDeadStageReasonLocaleRepository
    {
        public DealDeadStageReasonLocaleRepository(string connectionStringName = "DefaultConnection") : base(
            connectionStringName)
        {
        }
    }
}
