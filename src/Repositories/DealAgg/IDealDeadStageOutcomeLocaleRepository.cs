using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal dead stage outcome locale rows, with the base operations only.
    /// </summary>
    public interface IDealDeadStageOutcomeLocaleRepository : IRepository, IReadonlyRepository<DealDeadStageOutcomeLocale, int>, ICreateRepository<DealDeadStageOutcomeLocale, int>, IDeleteRepository<DealDeadStageOutcomeLocale, int>, IUpdateRepository<DealDeadStageOutcomeLocale, int>
    {
    }
}
