/*
 * Declares the read operations: lookup by key, find by predicate with optional sorting, and
 * single-record find, each in synchronous and asynchronous form.
 */
using System.Collections.Generic;
using DapperExtensions;
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates;

namespace Melvanex.DataAccess.Base
{
    public interface IReadonlyRepository<T, TKey> where T : class, IAggregateRoot<TKey>
    {
        T FindById(TKey id);
        Task<T> FindByIdAsync(TKey id);

        IEnumerable<T> Find(IPredicate specification, IList<ISort> sort = null);
        Task<IEnumerable<T>> FindAsync(IPredicate specification, IList<ISort> sort = null);

        /// <summary>
        /// These overloads run on a context the caller already holds rather than opening their own.
        /// </summary>
        IEnumerable<T> Find(IDbContext context, IPredicate specification, IList<ISort> sort = null);
        Task<IEnumerable<T>> FindAsync(IDbContext context, IPredicate specification, IList<ISort> sort = null);

        T FindSingle(IPredicate specification, IList<ISort> sort);
        Task<T> FindSingleAsync(IPredicate specification, IList<ISort> sort);
    }
}
