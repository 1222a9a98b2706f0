/*
 * Reads the global deal statistics of StatisticsRepository over the deals a DealScene saves, with
 * each call limited to the scene's broker.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.StatisticsAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The global deal statistics: active, executed and dead deals.
    /// </summary>
    public class StatisticsRepositoryTests
    {
        [Fact]
        public async Task DealsGlobalStatsCountTheActiveExecutedAndDeadDeals()
        {
            var s = new DealScene();
            var repository = new StatisticsRepository();

            var active = await repository.GetActiveDealsGlobalStats(s.BrokerId, null, new[] { 7 }, null, null, null, null, null, null, null);
            // The filter of 7 finds two active deals totalling 450 m².
            Assert.Equal((2, 450m), (active.DealsCount, active.TotalArea));
            var inMarket = await repository.GetActiveDealsGlobalStats(s.BrokerId, null, null, 100, null, null, null, new[] { s.MarketId }, null, null);
            // Passing 100 and the scene's market narrows the active deals to one of 150 m².
            Assert.Equal((1, 150m), (inMarket.DealsCount, inMarket.TotalArea));
            var executed = await repository.GetExecutedDealsGlobalStats(s.BrokerId, null, null, null, null, null, null, null, null, null);
            // With no filters, the broker has one executed deal of 100 m².
            Assert.Equal((1, 100m), (executed.DealsCount, executed.TotalArea));
            var dead = await repository.GetDeadDealsGlobalStats(s.BrokerId, null, null, null, null, null, null, null, new[] { s.UserId }, null);
            // Filtering dead deals by the scene's user leaves one of 80 m².
            Assert.Equal((1, 80m), (dead.DealsCount, dead.TotalArea));
        }
    }
}
