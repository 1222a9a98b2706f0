using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal space type rows, with the base operations only.
    /// </summary>
    public interface IDealSpaceTypeRepository : IRepository, IReadonlyRepository<DealSpaceType, int>, ICreateRepository<DealSpaceType, int>, IDeleteRepository<DealSpaceType, int>, IUpdateRepository<DealSpaceType, int>
    {
    }
}
