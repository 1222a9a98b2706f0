using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    /// <summary>
    /// Repository for deal attachment rows, with the base operations only.
    /// </summary>
    public interface IDealAttachmentRepository : IRepository, IReadonlyRepository<DealAttachment, int>, ICreateRepository<DealAttachment, int>, IDeleteRepository<DealAttachment, int>, IUpdateRepository<DealAttachment, int>
    {
    }
}
