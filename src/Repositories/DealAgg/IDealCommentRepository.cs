/*
 * Declares the deal comment contract on the generic int-keyed bases. Its reads return
 * DealCommentSearchItem rows, either for one comment, a window of one deal's comments, or the last
 * comment per deal.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IDealCommentRepository : IRepository, IReadonlyRepository<DealComment, int>, ICreateRepository<DealComment, int>, IDeleteRepository<DealComment, int>, IUpdateRepository<DealComment, int>
    {
        Task<DealCommentSearchItem> FindByCommentIdAsync(int id);
        /// <summary>
        /// Uses offset and count rather than page number and size, the same as the contract comment
        /// reads.
        /// </summary>
        Task<IEnumerable<DealCommentSearchItem>> FindByDealIdAsync(int dealId, int offset, int count);

        Task<DealCommentSearchItem> FindLastForDealAsync(int dealId);
        /// <summary>
        /// Takes a client id rather than a deal id, and returns a collection of comments rather
        /// than one.
        /// </summary>
        Task<IEnumerable<DealCommentSearchItem>> FindLastForDealsByClientIdAsync(int clientId);
    }
}
