/*
 * Saves two deals for a fresh client id and four journal changes against them in three correlation
 * sets, then reads them back through MultiChangeRepository. Rows sharing a CorrelationId come back
 * as one entry, and its Modifications keep their insert order. Entries run newest set first, and
 * the last-entry queries leave out the FinalResolutionAction row of the latest set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.JournalAgg;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.JournalAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Journal rows of one change set gathered into one entry with its modifications.
    /// </summary>
    public class MultiChangeRepositoryTests
    {
        [Fact]
        public async Task ChangeSetsAreGatheredAndTheLastLeavesOutTheFinalResolution()
        {
            var clientId = Lease.NewId();
            Guid older = Guid.NewGuid(), last = Guid.NewGuid(), otherSet = Guid.NewGuid();
            int deal = Lease.NewId(), other = deal + 1;
            var changes = new ChangeRepository();
            using (var context = changes.CreateContext())
            {
                // The deals are written by plain SQL with fixed broker, stage and type ids. The
                // client query can reach the changes only through these rows' ClientId.
                context.Execute(@"INSERT INTO Deal (Id, BrokerId, ClientId, DateCreated, DealStageId, DealTypeId)
                    VALUES (@deal, 1, @clientId, now(), 1, 1), (@other, 1, @clientId, now(), 1, 1)", new { deal, other, clientId });
                // Every change is written on the same context and stamped hoursAgo hours before
                // now; these timestamps decide which set is newest.
                void Change(int dealId, Guid set, int hoursAgo, ChangeType type, string property) =>
                    changes.Insert(new Change { Timestamp = DateTime.Now.AddHours(-hoursAgo), ChangeType = type, EntityId = dealId,
                        EntityType = EntityType.Deal, PropertyName = property, CorrelationId = set }, context);
                Change(deal, older, 2, ChangeType.Create, "Name");
                Change(deal, last, 1, ChangeType.Update, "DealStageId");
                // This row shares the last set and its hour with the DealStageId change, so that
                // set holds two rows.
                Change(deal, last, 1, ChangeType.FinalResolutionAction, "DateDead");
                Change(other, otherSet, 3, ChangeType.Update, "StartDate");
            }
            var repository = new MultiChangeRepository();

            var all = (await repository.FindAsync(deal, EntityType.Deal)).ToList();
            // The set from one hour ago comes before the one from two hours ago.
            Assert.Equal(new[] { last, older }, all.Select(c => c.CorrelationId));
            Assert.Equal(new[] { "DealStageId", "DateDead" }, all[0].Modifications.Select(m => m.PropertyName));

            var lastChange = await repository.FindLastAsync(deal, EntityType.Deal);
            Assert.Equal((last, deal), (lastChange.CorrelationId, lastChange.EntityId));
            // The latest set holds two rows, but the FinalResolutionAction one is dropped, which
            // leaves only DealStageId.
            Assert.Equal("DealStageId", Assert.Single(lastChange.Modifications).PropertyName);

            var forClient = (await repository.FindLastForDealsByClientIdAsync(clientId)).ToList();
            // There is one latest entry per deal of the client; other's only set is three hours
            // old and still appears.
            Assert.Equal(new[] { (last, deal), (otherSet, other) }, forClient.Select(c => (c.CorrelationId, c.EntityId)));
            Assert.Single(forClient[0].Modifications);
        }
    }
}
