/*
 * Counts, through FunnelRepository, the DealScene deals whose stage dates fall after a given time,
 * with and without asset and market filters.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.FunnelAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The deal funnel since a date.
    /// </summary>
    public class FunnelRepositoryTests
    {
        [Fact]
        public async Task GetDealStatsCountsTheDealsSetToEachStageSinceTheDate()
        {
            var s = new DealScene();
            var repository = new FunnelRepository();

            // Since yesterday only today's viewing and under-offer dates count. The inquiry dates,
            // two days back, fall outside.
            var today = await repository.GetDealStats(DateTime.Now.AddDays(-1), null, null, null, s.BrokerId);
            Assert.Equal(new[] { 0, 1, 0, 1, 0 }, new[] { today.Inquiry, today.Viewing, today.Negotiating, today.UnderOffer, today.Executed });
            // From three days back the inquiry dates count too. The asset and market filter keeps
            // only the live deal, linked to both, so inquiry is 1.
            Assert.Equal(1, (await repository.GetDealStats(DateTime.Now.AddDays(-3), new[] { s.AssetId }, new[] { s.MarketId }, null, s.BrokerId)).Inquiry);
        }
    }
}
