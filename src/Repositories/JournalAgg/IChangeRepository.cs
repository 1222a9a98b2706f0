using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.JournalAgg;

namespace Melvanex.DataAccess.Repositories.JournalAgg
{
    /// <summary>
    /// Repository for change rows, with the base operations only.
    /// </summary>
    public interface IChangeRepository : IRepository, IReadonlyRepository<Change, int>, ICreateRepository<Change, int>, IDeleteRepository<Change, int>, IUpdateRepository<Change, int>
    {
    }
}
