/*
 * Reads contract comments as ContractCommentSearchItem rows, either a single comment by its id or
 * a slice of one contract's comments. Each call opens and disposes its own context and takes its
 * SQL from ContractCommentQueries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ContractCommentAgg;

namespace Melvanex.DataAccess.Repositories.ContractCommentAgg
{
    #region Contract Comment Repository
    public class ContractCommentRepository : RepositoryBase<ContractComment, ContractComment, ContractComment, ContractComment, int>, IContractCommentRepository
    {
        #region Constructors
        public ContractCommentRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {

        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Returns the first row the query gives for this comment id.
        /// </summary>
        public async Task<ContractCommentSearchItem> FindByCommentIdAsync(int id)
        {
            using (IDbContext context = CreateContext())
            {

                string query = ContractCommentQueries.ContractCommentFindById;
                ContractCommentSearchItem comment = await context.QueryFirstAsync<ContractCommentSearchItem>(query, new { Id = id });
                return comment;
            }
        }

        /// <summary>
        /// offset is a row offset, not a page number, and count is sent as PageSize; offset 20 with
        /// count 10 asks for rows 21 to 30 in the order the query sets.
        /// </summary>
        public async Task<IEnumerable<ContractCommentSearchItem>> FindByContractIdAsync(int contractId, int offset, int count)
        {
            using (IDbContext context = CreateContext())
            {

                string query = ContractCommentQueries.ContractCommentFindByContractId;
                IEnumerable<ContractCommentSearchItem> comments = await context.QueryAsync<ContractCommentSearchItem>(query, new { ContractId = contractId, Offset = offset, PageSize = count });
                return comments;
            }
        }
        #endregion
    }
    #endregion

}
