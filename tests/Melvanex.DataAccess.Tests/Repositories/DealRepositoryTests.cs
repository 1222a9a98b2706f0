/*
 * Checks DealRepository's search, stage statistics and id lookups on a new DealScene per test. The
 * search must fill in each deal's client, lead user, master contract, last comment,
 * representatives, last change and options.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The deal search, its statistics and the deal lookups, on a scene of the tests' own.
    /// </summary>
    public class DealRepositoryTests
    {
        private readonly DealRepository _repository = new DealRepository();

        [Fact]
        public async Task FindByCriteriaReadsOnePageOfFilteredSortedDealsWithTheirParts()
        {
            var s = new DealScene();

            // Even with all filters applied at once, only the live deal remains.
            var live = (await _repository.FindByCriteria(s.BrokerId, new[] { 2 }, new[] { s.BrokerId }, new[] { 7 }, 100, 200,
                new[] { s.AssetId }, new[] { s.City }, new[] { s.MarketId }, new[] { s.UserId }, new[] { s.BrokerId },
                "ClientName", 0, 1, 10, 1, false)).Single();
            Assert.Equal(s.LiveDealId, live.Id);
            Assert.Equal(new[] { "Client", "Lead", "MC-1", "Newer", "Rep" },
                new[] { live.Client.Name, live.LeadUser.DisplayName, live.MasterContract.ContractNumber, live.LastComment.Body, live.Representatives.Single().Name });
            Assert.Equal(s.UserId, live.LastChange.UserId);
            // The live deal has two options, one with a tower and one without.
            Assert.Equal(new[] { 1, 0 }, live.Options.Select(o => o.Objects.Count));

            // By area, largest first: the second page of one holds the 150 m2 deal, after 300 m2.
            var page = await _repository.FindByCriteria(s.BrokerId, null, null, null, null, null, null, null, null, null, null, "Area", 1, 2, 1, 1, false);
            Assert.Equal(s.LiveDealId, page.Single().Id);

            // With 2 and true as the last arguments, the single result is the dead deal, carrying
            // its dead-stage outcome and reason.
            var dead = (await _repository.FindByCriteria(s.BrokerId, null, null, null, null, null, null, null, null, null, null, "Area", 0, 1, 10, 2, true)).Single();
            Assert.Equal(new[] { "Lost", "Price" }, new[] { dead.DeadStageInformation.DealDeadStageOutcome, dead.DeadStageInformation.DealDeadStageReason });
        }

        [Fact]
        public async Task StatsListsAndIdLookupsCoverTheBrokersDeals()
        {
            var s = new DealScene();

            var stats = await _repository.GetStats(s.BrokerId, null, new[] { 7 }, null, null, null);
            // The stage counts 0 + 1 + 0 + 1 + 1 + 1 add up to the Total of 4.
            Assert.Equal(new[] { 4, 0, 1, 0, 1, 1, 1 }, new[] { stats.Total, stats.Inquiry, stats.Viewing, stats.Negotiating, stats.UnderOffer, stats.Executed, stats.Dead });
            // Narrowed to the seed's asset, one deal is left.
            Assert.Equal(1, (await _repository.GetStats(s.BrokerId, new[] { s.BrokerId }, null, null, null, new[] { s.AssetId })).Total);

            // The live deal and the dead deal share one space type.
            Assert.Equal(s.BrokerId, (await _repository.GetSpaceTypesByDealIds(new[] { s.LiveDealId, s.DeadDealId })).Single().SpaceTypeId);
            var tower = (await _repository.GetAssetObjectsWithinDeals(s.BrokerId, new[] { s.LiveDealId })).Single();
            Assert.Equal(new[] { "Asset", "Tower" }, new[] { tower.AssetName, tower.AssetObjectName });
            // The deal counted under Viewing is the live deal, and a city with no deals gives an
            // empty list.
            Assert.Equal(s.LiveDealId, (await _repository.GetDealsInViewingStageStats(new[] { s.MarketId }, new[] { s.City }, new[] { s.AssetId }, s.BrokerId)).Single().Id);
            Assert.Empty(await _repository.GetDealsInViewingStageStats(null, new[] { "Nowhere" }, null, s.BrokerId));
            Assert.Equal(s.UserId, (await _repository.GetDealLeadUsers(s.BrokerId)).Single().Id);
            // The synchronous asset lookup and the space lookup with no broker both return only
            // the live deal.
            Assert.Equal(new[] { s.LiveDealId }, _repository.GetDealIdsByAssetId(s.BrokerId, s.AssetId));
            Assert.Equal(new[] { s.LiveDealId }, await _repository.GetDealIdsBySpaceId(null, s.AssetId, s.SpaceId));
        }
    }
}
