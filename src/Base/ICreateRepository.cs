/*
 * Declares insertion of a record on a caller-supplied context, returning its generated key
 * synchronously or asynchronously.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates;

namespace Melvanex.DataAccess.Base
{
    public interface ICreateRepository<in T, TKey> where T : class, IAggregateRoot<TKey>
    {
        TKey Insert(T entity, IDbContext context);
        Task<TKey> InsertAsync(T entity, IDbContext context);
    }
}
