using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal option space rows, with the base operations only.
    /// </summary>
    public interface IDealOptionSpaceRepository : IRepository, IReadonlyRepository<DealOptionSpace, int>, ICreateRepository<DealOptionSpace, int>, IDeleteRepository<DealOptionSpace, int>, IUpdateRepository<DealOptionSpace, int>
    {
    }
}
