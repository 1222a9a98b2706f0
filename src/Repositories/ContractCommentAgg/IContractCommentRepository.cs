/*
 * Declares the contract comment contract on the generic int-keyed bases, with reads that return
 * ContractCommentSearchItem rows rather than ContractComment.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ContractCommentAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.ContractCommentAgg
{
    public interface IContractCommentRepository : IRepository, IReadonlyRepository<ContractComment, int>, ICreateRepository<ContractComment, int>, IDeleteRepository<ContractComment, int>, IUpdateRepository<ContractComment, int>
    {
        Task<ContractCommentSearchItem> FindByCommentIdAsync(int id);
        /// <summary>
        /// Pages with offset and count, not with a page number and size. For example, offset 20
        /// with count 10 is the third block of ten.
        /// </summary>
        Task<IEnumerable<ContractCommentSearchItem>> FindByContractIdAsync(int contractId, int offset, int count);
    }
}
