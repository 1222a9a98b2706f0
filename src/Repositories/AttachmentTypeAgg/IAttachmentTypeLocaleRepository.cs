using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;

namespace Melvanex.DataAccess.Repositories.AttachmentTypeAgg
{
    /// <summary>
    /// Repository for attachment type locale rows, with the base operations only.
    /// </summary>
    public interface IAttachmentTypeLocaleRepository : IRepository, IReadonlyRepository<AttachmentTypeLocale, int>, ICreateRepository<AttachmentTypeLocale, int>, IDeleteRepository<AttachmentTypeLocale, int>, IUpdateRepository<AttachmentTypeLocale, int>
    {
    }
}
