using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal option object rows, with the base operations only.
    /// </summary>
    public interface IDealOptionObjectRepository : IRepository, IReadonlyRepository<DealOptionObject, int>, ICreateRepository<DealOptionObject, int>, IDeleteRepository<DealOptionObject, int>, IUpdateRepository<DealOptionObject, int>
    {
    }
}
