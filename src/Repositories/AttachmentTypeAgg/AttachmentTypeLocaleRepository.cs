/*
 * Repository for attachment type locales that adds nothing to the base class beyond passing on the
 * connection string name, which defaults to the shared default name.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;

namespace Melvanex.DataAccess.Repositories.AttachmentTypeAgg
{
    public class AttachmentTypeLocaleRepository : RepositoryBase<AttachmentTypeLocale, AttachmentTypeLocale, AttachmentTypeLocale, AttachmentTypeLocale, int>, IAttachmentTypeLocaleRepository
    {
        #region Constructor

        public AttachmentTypeLocaleRepository(string connectionStringName = DataAccessConstants.DefaultConnectionName)
            : base(connectionStringName)
        { }

        #endregion
    }
}
