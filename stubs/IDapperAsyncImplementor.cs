/*
 * Stand-in for the async implementor interface of later DapperExtensions releases, which the only
 * DapperExtensions version served here (1.4.3) lacks. It holds just the members that DbContext and
 * the project's own implementor (DapperExtentions/DapperCustomAsyncImplementor) use.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DapperExtensions.Sql;

namespace DapperExtensions
{
    public interface IDapperAsyncImplementor
    {
        ISqlGenerator SqlGenerator { get; }

        Task<T> GetAsync<T>(IDbConnection connection, object id, IDbTransaction transaction, int? commandTimeout)
            where T : class;

        Task<IEnumerable<T>> GetListAsync<T>(IDbConnection connection, IPredicate predicate, IList<ISort> sort,
            IDbTransaction transaction, int? commandTimeout) where T : class;
    }
}
