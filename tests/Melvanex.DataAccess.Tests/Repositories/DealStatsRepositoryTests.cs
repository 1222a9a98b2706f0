/*
 * Tests the dashboard queries of DealStatsRepository on a fresh DealScene per test, so each
 * expected area and count traces back to the scene's four deals. Every call passes the scene's
 * BrokerId.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Repositories.DealAgg;
using Melvanex.Domain.Aggregates.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The deal dashboards: area by stage, top and recent deals, activities.
    /// </summary>
    public class DealStatsRepositoryTests
    {
        /// <summary>
        /// Needs no per-test state, since every test builds its own scene.
        /// </summary>
        private readonly DealStatsRepository _repository = new DealStatsRepository();

        [Fact]
        public async Task GetDealStagesStatsGivesTheLiveAreaOfEveryStage()
        {
            var s = new DealScene();

            var all = await _repository.GetDealStagesStats(null, null, null, s.BrokerId);
            // The dead deal's 80 m2 counts nowhere, so inquiry is 0. Under offer takes 300 from
            // the 200-300 range, viewing 150 and executed 100.
            Assert.Equal(new[] { 0m, 150m, 0m, 300m, 100m }, new[] { all.Inquiry, all.Viewing, all.Negotiating, all.UnderOffer, all.Executed }.Select(x => x.Area));
            var inCity = await _repository.GetDealStagesStats(null, null, new[] { s.City }, s.BrokerId);
            // Within the city only the live deal keeps its area, since its option reaches a space
            // there. The range deal has no option and drops to 0.
            Assert.Equal(new[] { 150m, 0m }, new[] { inCity.Viewing.Area, inCity.UnderOffer.Area });
        }

        [Fact]
        public async Task GetTopDealsGivesTheLargestDealsOfTheStagesWithTheirRepresentatives()
        {
            var s = new DealScene();
            // Moves the live deal to stage 5, so two deals share the executed stage. Its 150 m2
            // beats the executed deal's 100, which sets the expected order.
            using (var context = new DbContext("DefaultConnection")) context.Execute("UPDATE Deal SET DealStageId = 5 WHERE Id = @LiveDealId", s);

            var deals = (await _repository.GetTopDeals(new[] { DealStages.Executed }, s.BrokerId, 1)).ToList();
            Assert.Equal(new[] { s.LiveDealId, s.ExecutedDealId }, deals.Select(d => d.Id));
            Assert.Equal("Rep", deals[0].Representatives.Single().Name);
        }

        [Fact]
        public async Task GetRecentDealsGivesEachChangeSetWithItsModifications()
        {
            var s = new DealScene();

            // Single, because the scene writes one journal row, for the live deal's DealStageId.
            var recent = (await _repository.GetRecentDeals(s.BrokerId)).Single();
            Assert.Equal(new[] { "Client", "Lead" }, new[] { recent.ClientName, recent.UserDisplayName });
            Assert.Equal(s.LiveDealId, recent.DealId);
            Assert.Equal("DealStageId", recent.Modifications.Single().PropertyName);
        }

        [Fact]
        public async Task GetActivitiesStatsCountsTheDealsEnteringEachStagePerDate()
        {
            var s = new DealScene();

            var days = await _repository.GetActivitiesStats(s.BrokerId);
            // Both dated deals entered inquiry two days ago. Today one entered viewing and the
            // other under offer, giving the two expected rows.
            Assert.Equal(new[] { (2, 0, 0, 0), (0, 1, 0, 1) }, days.Select(d => (d.Inquiries, d.Viewing, d.Negotiating, d.UnderOffer)));
        }
    }
}
