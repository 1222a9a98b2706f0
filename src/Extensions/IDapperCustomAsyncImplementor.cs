/*
 * Declares an async data-access contract that extends the DapperExtensions IDapperAsyncImplementor
 * with insert, update and delete overloads. Every member takes the connection, an IDbTransaction
 * and a nullable command timeout, so the caller decides which connection and transaction each
 * write runs on.
 */
using DapperExtensions;
using System.Data;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Extensions
{
    public interface IDapperCustomAsyncImplementor : IDapperAsyncImplementor
    {
        /// <summary>
        /// Returns a bare Task, so callers get no generated keys or row counts from a batch insert.
        /// </summary>
        Task InsertAsync<T>(IDbConnection connection, System.Collections.Generic.IEnumerable<T> entities, IDbTransaction transaction, int? commandTimeout) where T : class;
        /// <summary>
        /// The key comes back typed as object, so callers must cast it to the entity's key type.
        /// </summary>
        Task<object> InsertAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout) where T : class;
        Task<bool> UpdateAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout) where T : class;
        Task<bool> DeleteAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout) where T : class;
        /// <summary>
        /// T is the only thing here that names the entity type, because the predicate is typed as
        /// object.
        /// </summary>
        Task<bool> DeleteAsync<T>(IDbConnection connection, object predicate, IDbTransaction transaction, int? commandTimeout) where T : class;
    }
}
