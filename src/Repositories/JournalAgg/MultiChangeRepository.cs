/*
 * Loads journal entries as grouped changes: Dapper splits every query row at the ChangeType column
 * into a MultiChange half and a Modification half. A per-call dictionary keyed by CorrelationId
 * folds rows that share a correlation id into one MultiChange, and its Modifications list collects
 * the row halves. The three methods differ in the query and its parameters. They also differ in
 * whether final resolution actions are dropped and whether one entry or all grouped entries are
 * returned.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.JournalAgg;

namespace Melvanex.DataAccess.Repositories.JournalAgg
{
    public class MultiChangeRepository : IMultiChangeRepository
    {
        #region Constructor
        private readonly string _connectionStringName;

        public MultiChangeRepository(
            string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
		}
        #endregion

        /// <summary>
        /// Returns every grouped change for the entity, final resolution actions included. Example:
        /// rows (A, m1), (A, m2), (B, null) yield two entries, A holding m1 and m2 and B with
        /// nothing added.
        /// </summary>
        public async Task<IEnumerable<MultiChange>> FindAsync(int entityId, EntityType entityType)
        {
            var lookup = new Dictionary<System.Guid, MultiChange>();
            using (var context = new DbContext(_connectionStringName))
			{
                await context.QueryAsync<MultiChange, Modification, MultiChange>(JournalQueries.GetByEntityIdAndEntityType,
                (multiChange, modification) =>
                {
                    MultiChange multiChangeEntry;
                    // Only the first row for a correlation id supplies the MultiChange object.
                    // Later rows with the same id reuse that entry, so their own MultiChange half
                    // is discarded.
                    if (!lookup.TryGetValue(multiChange.CorrelationId, out multiChangeEntry))
                    {
                        lookup.Add(multiChange.CorrelationId, multiChangeEntry = multiChange);
                    }
                    // A null modification half is skipped, so the change still enters the lookup
                    // without a null being added to its list.
                    if (modification != null)
                    {                        
                        multiChangeEntry.Modifications.Add(modification);
                    }
                    return multiChangeEntry;
                }, new { EntityId = entityId, EntityType = (int)entityType }, "ChangeType");
                return lookup.Values;
            }
        }

        public async Task<MultiChange> FindLastAsync(int entityId, EntityType entityType)
        {
            var lookup = new Dictionary<System.Guid, MultiChange>();
            using (var context = new DbContext(_connectionStringName))
            {
                await context.QueryAsync<MultiChange, Modification, MultiChange>(JournalQueries.GetLastForEntityIdAndEntityTypeId,
                (multiChange, modification) =>
                {
                    MultiChange multiChangeEntry;
                    if (!lookup.TryGetValue(multiChange.CorrelationId, out multiChangeEntry))
                    {
                        lookup.Add(multiChange.CorrelationId, multiChangeEntry = multiChange);
                    }
                    // Unlike FindAsync, modifications of type FinalResolutionAction are left out
                    // here.
                    if (modification != null && modification.ChangeType != ChangeType.FinalResolutionAction)
                    {
                        multiChangeEntry.Modifications.Add(modification);
                    }
                    return multiChangeEntry;
                }, new { EntityId = entityId, EntityType = (int)entityType }, "ChangeType");
                // Returns the first grouped entry, or null when the query yields no rows.
                return lookup.Values.FirstOrDefault();
            }
        }

        public async Task<IEnumerable<MultiChange>> FindLastForDealsByClientIdAsync(int clientId)
        {
            var lookup = new Dictionary<System.Guid, MultiChange>();
            using (var context = new DbContext(_connectionStringName))
            {
                await context.QueryAsync<MultiChange, Modification, MultiChange>(JournalQueries.GetLastForDealsByClientId,
                (multiChange, modification) =>
                {
                    MultiChange multiChangeEntry;
                    if (!lookup.TryGetValue(multiChange.CorrelationId, out multiChangeEntry))
                    {
                        lookup.Add(multiChange.CorrelationId, multiChangeEntry = multiChange);
                    }
                    if (modification != null && modification.ChangeType != ChangeType.FinalResolutionAction)
                    {
                        multiChangeEntry.Modifications.Add(modification);
                    }
                    return multiChangeEntry;
                }, new { ClientId = clientId }, "ChangeType");
                // Copies the grouped values into a list before the method returns.
                return lookup.Values.ToList();
            }
        }

    }
}
