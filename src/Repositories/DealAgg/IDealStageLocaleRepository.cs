using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal stage locale rows, with the base operations only.
    /// </summary>
    public interface IDealStageLocaleRepository : IRepository, IReadonlyRepository<DealStageLocale, int>, ICreateRepository<DealStageLocale, int>, IDeleteRepository<DealStageLocale, int>, IUpdateRepository<DealStageLocale, int>
    {
    }
}
