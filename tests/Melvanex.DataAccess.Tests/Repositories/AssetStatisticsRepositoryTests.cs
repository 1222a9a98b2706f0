/*
 * Checks AssetStatisticsRepository's figures on a new AssetSeed, both for one asset and for the
 * broker as a whole.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.AssetAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The figures of one asset and of a broker's assets, on the rows of an AssetSeed.
    /// </summary>
    public class AssetStatisticsRepositoryTests
    {
        [Fact]
        public async Task GetByIdAsyncAndGetExtendedAsyncGiveTheFiguresOfAnAssetAndOfABroker()
        {
            var seed = AssetSeed.Create();
            var repository = new AssetStatisticsRepository();
            var statistics = await repository.GetByIdAsync(seed.AssetId);
            // Both towers count, shown and hidden, while the two floors and two spaces belong to
            // the shown tower. The free space accounts for 50 of the 150.
            Assert.Equal((2, 2, 2, 150m, 50m), (statistics.TowersCount, statistics.FloorsCount, statistics.SpacesCount, statistics.TotalArea, statistics.AvailableArea));
            // The broker's only asset with a contract is the seed's asset. Asking by asset and by
            // broker therefore gives the same figures: one tenant at a rent of 20.
            foreach (var extended in new[] { await repository.GetExtendedAsync(seed.AssetId, null), await repository.GetExtendedAsync(null, seed.BrokerId) })
            {
                Assert.Equal((150m, 50m, 1, (decimal?)20m), (extended.TotalArea, extended.AvailableArea, extended.TenantsCount, extended.AverageRent));
            }
        }
    }
}
