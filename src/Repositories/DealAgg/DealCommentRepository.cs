/*
 * Reads deal comments as DealCommentSearchItem rows through SQL held in DealCommentQueries, on top
 * of the RepositoryBase operations for DealComment. Each method opens its own context from
 * CreateContext, runs one query with an anonymous parameter object, and disposes the context once
 * the awaited result is back. The methods share no state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealCommentRepository : RepositoryBase<DealComment, DealComment, DealComment, DealComment, int>,
                                         IDealCommentRepository
    {
        public DealCommentRepository(string connectionStringName = "DefaultConnection") : base(
            connectionStringName)
        {
        }

        /// <summary>
        /// QueryFirstAsync throws when no row matches, unlike FindLastForDealAsync, which returns
        /// null for a deal without comments.
        /// </summary>
        public async Task<DealCommentSearchItem> FindByCommentIdAsync(int id)
        {
            using (var ctx = CreateContext())
            {
                var query = DealCommentQueries.DealCommentFindById;
                return await ctx.QueryFirstAsync<DealCommentSearchItem>(query, new { Id = id });
            }
        }

        /// <summary>
        /// offset and count go to the query unchanged, and no check is made here on negative or
        /// zero values.
        /// </summary>
        public async Task<IEnumerable<DealCommentSearchItem>> FindByDealIdAsync(int dealId, int offset, int count)
        {
            using (var ctx = CreateContext())
            {
                var query = DealCommentQueries.DealCommentFindByDealId;
                return await ctx.QueryAsync<DealCommentSearchItem>(query, new { DealId = dealId, offset = offset, count = count });
            }
        }

        public async Task<DealCommentSearchItem> FindLastForDealAsync(int dealId)
        {
            using (var ctx = CreateContext())
            {
                var query = DealCommentQueries.DealLatestCommentForDealId;
                return await ctx.QueryFirstOrDefaultAsync<DealCommentSearchItem>(query, new {DealId = dealId});
            }
        }

        /// <summary>
        /// Runs a single query for all of the client's deals instead of one FindLastForDealAsync
        /// call per deal.
        /// </summary>
        public async Task<IEnumerable<DealCommentSearchItem>> FindLastForDealsByClientIdAsync(int clientId)
        {
            using (var ctx = CreateContext())
            {
                var query = DealCommentQueries.DealsLatestCommentByClientId;
                return await ctx.QueryAsync<DealCommentSearchItem>(query, new {ClientId = clientId});
            }
        }
    }
}
