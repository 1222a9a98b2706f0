using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal dead stage reason locale rows, with the base operations only.
    /// </summary>
    public interface IDealDeadStageReasonLocaleRepository : IRepository, IReadonlyRepository<DealDeadStageReasonLocale, int>, ICreateRepository<DealDeadStageReasonLocale, int>, IDeleteRepository<DealDeadStageReasonLocale, int>, IUpdateRepository<DealDeadStageReasonLocale, int>
    {
    }
}
