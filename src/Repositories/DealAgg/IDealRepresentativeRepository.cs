using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal representative rows, with the base operations only.
    /// </summary>
    public interface IDealRepresentativeRepository : IRepository, IReadonlyRepository<DealRepresentative, int>, ICreateRepository<DealRepresentative, int>, IDeleteRepository<DealRepresentative, int>, IUpdateRepository<DealRepresentative, int>
    {
    }
}
