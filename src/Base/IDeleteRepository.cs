/*
 * Declares deletion on a caller-supplied context, either of all rows matching a predicate or of
 * one given record, each with a bool result and an async form.
 */
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.Domain.Aggregates;

namespace Melvanex.DataAccess.Base
{
    public interface IDeleteRepository<T, TKey> where T : class, IAggregateRoot<TKey>
    {
        bool Delete(IPredicate specification, IDbContext context);
        Task<bool> DeleteAsync(IPredicate specification, IDbContext context);

        bool Delete(T entity, IDbContext context);
        Task<bool> DeleteAsync(T entity, IDbContext context);
    }
}
