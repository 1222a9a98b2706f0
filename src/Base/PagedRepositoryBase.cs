/*
 * Adds paged reads on top of the base repository. GetPage opens a fresh context through the
 * inherited InContext helper and fetches one page of TRead records for a predicate and sort order.
 * GetPageAsync runs that same synchronous call on a thread-pool thread, so database errors come
 * back as DatabaseException either way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.Domain.Aggregates;
using Melvanex.Domain.Validations.Base;

namespace Melvanex.DataAccess.Base
{
    public class PagedRepositoryBase<TRead, TCreate, TDelete, TUpdate, TKey> :
        RepositoryBase<TRead, TCreate, TDelete, TUpdate, TKey>,
        IPagedRepository<TRead, TKey>
        where TCreate : class, IAggregateRoot<TKey>, IValidatable
        where TUpdate : class, IAggregateRoot<TKey>, IValidatable
        where TRead : class, IAggregateRoot<TKey>, IValidatable
        where TDelete : class, IAggregateRoot<TKey>, IValidatable
    {
        protected PagedRepositoryBase(string connectionStringName = "DefaultConnection") :
            base(connectionStringName)
        {
        }

        public virtual IEnumerable<TRead> GetPage(IPredicate specification, IList<ISort> sort, int page,
            int resultsPerPage)
        {
            IEnumerable<TRead> result = null;
            // ToList reads every row of the page while the context is still open, because
            // InContext disposes the context as soon as the lambda returns.
            InContext(ctx => { result = ctx.GetPage<TRead>(specification, sort, page, resultsPerPage).ToList(); });
            return result;
        }


        public virtual Task<IEnumerable<TRead>> GetPageAsync(IPredicate specification, IList<ISort> sort, int page,
            int resultsPerPage)
        {
            return Task.Run(() => GetPage(specification, sort, page, resultsPerPage));
        }
    }
}
