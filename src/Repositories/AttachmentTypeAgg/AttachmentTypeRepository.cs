/*
 * Repository for attachment types that, besides what the base class offers, reads every attachment
 * type with its localization as a flat list of AttachmentTypeLocale rows through one parameterless
 * query.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;

namespace Melvanex.DataAccess.Repositories.AttachmentTypeAgg
{
    public class AttachmentTypeRepository : RepositoryBase<AttachmentType, AttachmentType, AttachmentType, AttachmentType, int>, IAttachmentTypeRepository
    {
        #region Constructor

        public AttachmentTypeRepository(string connectionStringName = DataAccessConstants.DefaultConnectionName)
            : base(connectionStringName)
        { }

        #endregion

        #region IAttachmentTypeRepository Members        

        public async Task<IEnumerable<AttachmentTypeLocale>> GetAllWithLocalization()
        {
            using (IDbContext ctx = CreateContext())
            {
                var query = AttachmentTypeQueries.GetAllWithLocalization;

                // The await stays inside the using block, so the context is disposed only after
                // the query has finished.
                var result = await ctx.QueryAsync<AttachmentTypeLocale>(query);

                return result;
            }
        }
        #endregion
    }
}
