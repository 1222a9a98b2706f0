/*
 * Gives DealAttachment a repository built only from inherited RepositoryBase operations, with the
 * connection string name defaulting to "DefaultConnection" and passed to the base.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealAttachmentRepository :
        RepositoryBase<DealAttachment, DealAttachment, DealAttachment, DealAttachment, int>,
        IDealAttachmentRepository
    {
        public DealAttachmentRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
    }
}
