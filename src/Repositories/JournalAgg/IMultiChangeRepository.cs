/*
 * Declares a read-only contract for MultiChange records, looked up by an entity id paired with an
 * EntityType, or the last one per deal for a client.
 */
using Melvanex.Domain.Aggregates.JournalAgg;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.JournalAgg
{
    public interface IMultiChangeRepository
    {
        Task<IEnumerable<MultiChange>> FindAsync(int entityId, EntityType entityType);
        /// <summary>
        /// Returns a single MultiChange rather than a collection, for the same id and type key that
        /// FindAsync uses.
        /// </summary>
        Task<MultiChange> FindLastAsync(int entityId, EntityType entityType);

        Task<IEnumerable<MultiChange>> FindLastForDealsByClientIdAsync(int clientId);
    }
}
