/*
 * Declares updating a record on a caller-supplied context, reporting success as a bool.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates;

namespace Melvanex.DataAccess.Base
{
    public interface IUpdateRepository<in T, TKey> where T : class, IAggregateRoot<TKey>
    {
        bool Update(T entity, IDbContext context);
        Task<bool> UpdateAsync(T entity, IDbContext context);
    }
}
