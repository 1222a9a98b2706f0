/*
 * Declares the attachment type contract on the generic int-keyed repository bases, plus one query
 * whose rows are AttachmentTypeLocale rather than AttachmentType.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.AttachmentTypeAgg
{
    public interface IAttachmentTypeRepository : IRepository, IReadonlyRepository<AttachmentType, int>, ICreateRepository<AttachmentType, int>, IDeleteRepository<AttachmentType, int>, IUpdateRepository<AttachmentType, int>
    {
        Task<IEnumerable<AttachmentTypeLocale>> GetAllWithLocalization();
    }
}
