/*
 * Checks MarketRepository against the rows of an AssetSeed: name search, the broker's asset
 * markets and the delete check. It then inserts an unused market through the repository's context,
 * sees that it can be deleted, links one deal-market row to it and sees that it no longer can.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.MarketAgg;
using Melvanex.Domain.Aggregates.MarketAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The market search, the markets of assets and the delete check, on the rows of an AssetSeed.
    /// </summary>
    public class MarketRepositoryTests
    {
        [Fact]
        public async Task SearchGetAssetsMarketsAndIsPossibleToDeleteReadTheMarkets()
        {
            var seed = AssetSeed.Create();
            var repository = new MarketRepository();
            Assert.Equal(new[] { seed.MarketId, seed.SecondMarketId }, (await repository.Search(seed.Name, null)).Select(m => m.Id));
            // Passing 1 instead of null narrows the two name matches to a single market.
            Assert.Single(await repository.Search(seed.Name, 1));
            Assert.Equal(new[] { seed.MarketId, seed.SecondMarketId }, (await repository.GetAssetsMarkets(seed.BrokerId)).Select(m => m.Id));
            // The seed's first market is one of its assets' markets, so deleting it is refused.
            Assert.False(await repository.IsPossibleToDelete(seed.MarketId));
            using (var context = repository.CreateContext())
            {
                var id = repository.Insert(new Market { Name = seed.Name + "-free" }, context);
                Assert.True(await repository.IsPossibleToDelete(id));
                // A single DealMarket row naming the market is enough to block its deletion.
                context.Execute("INSERT INTO DealMarket (DealId, MarketId) VALUES (0, @id)", new { id });
                Assert.False(await repository.IsPossibleToDelete(id));
            }
        }
    }
}
