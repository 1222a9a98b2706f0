/*
 * Declares reading one page of records that match a predicate in a given sort order, synchronously
 * or asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.Domain.Aggregates;

namespace Melvanex.DataAccess.Base
{
    public interface IPagedRepository<T, TKey> where T : class, IAggregateRoot<TKey>
    {
        IEnumerable<T> GetPage(IPredicate specification, IList<ISort> sort, int page,
            int resultsPerPage);

        Task<IEnumerable<T>> GetPageAsync(IPredicate specification, IList<ISort> sort, int page,
            int resultsPerPage);
    }
}
