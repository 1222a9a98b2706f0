/*
 * Checks AssetRepository's searches, lists and figures against the two assets of a new AssetSeed.
 * One is the asset in the first market, with its two landlords and 150 of space; the other is the
 * empty asset in the second market. Each test instance gets its own seed, so the broker id keeps
 * other rows out.
 */
using System.Linq;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.DataAccess.Repositories.AssetAgg;
using Melvanex.Domain.Aggregates.AssetAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The asset searches, lists and figures, on the rows of an AssetSeed.
    /// </summary>
    public class AssetRepositoryTests
    {
        private readonly AssetSeed _seed = AssetSeed.Create();
        private readonly AssetRepository _repository = new AssetRepository();

        [Fact]
        public async Task FindByCriteriaPagesTheBrokersAssetsByMarketNameAndAddressWithTheirLandlords()
        {
            // The lower-case "main street" still finds the street 'Main Street 1'.
            var found = (await _repository.FindByCriteria(_seed.BrokerId, new[] { _seed.MarketId }, _seed.Name, "main street", 1, 10)).Single();
            Assert.Equal(_seed.AssetId, found.Id);
            Assert.Equal(2, found.Landlords.Count());
            // With no filters, the second page of one row holds the empty asset, which comes after
            // the seed's asset.
            Assert.Equal(new[] { _seed.EmptyAssetId }, (await _repository.FindByCriteria(_seed.BrokerId, null, null, null, 2, 1)).Select(a => a.Id));
        }

        [Fact]
        public async Task FindByCriteriaWithStatsFiltersByAssetsAndCitiesAndSortsByTheCallersFieldAndDirection()
        {
            // The 150 is the let space of 100 plus the free space of 50. Direction 0 lists the
            // empty asset's 0 first.
            var byArea = await _repository.FindByCriteriaWithStats(_seed.BrokerId, null, null, null, null, null, "TotalArea", 0, 1, 10);
            Assert.Equal(new[] { _seed.EmptyAssetId, _seed.AssetId }, byArea.Select(a => a.Id));
            Assert.Equal(new[] { 0m, 150m }, byArea.Select(a => a.TotalArea));
            Assert.Equal(2, byArea.Last().Landlords.Count());
            // With no broker, the asset ids and both city names do the filtering. Direction 1 on
            // Name puts the name ending in "-b" before the plain name.
            var byName = await _repository.FindByCriteriaWithStats(null, null, null, null, new[] { _seed.AssetId, _seed.EmptyAssetId }, new[] { _seed.Name, _seed.Name + "-b" }, "Name", 1, 1, 10);
            Assert.Equal(new[] { _seed.EmptyAssetId, _seed.AssetId }, byName.Select(a => a.Id));
        }

        [Fact]
        public async Task GetFilteredGetCitiesGetAssetRangesGetGlobalStatsAndFindAsyncReadTheBrokersAssets()
        {
            // Only the seed's asset has state 2; the empty asset has state 1.
            Assert.Equal(new[] { _seed.AssetId }, (await _repository.GetFiltered(null, null, null, new[] { 2 }, _seed.BrokerId)).Select(a => a.Id));
            Assert.Equal(new[] { _seed.EmptyAssetId }, (await _repository.GetFiltered(new[] { _seed.EmptyAssetId }, new[] { _seed.Name + "-b" }, new[] { _seed.SecondMarketId }, null, null)).Select(a => a.Id));
            Assert.Equal(new[] { _seed.Name, _seed.Name + "-b" }, await _repository.GetCities(_seed.BrokerId));
            var ranges = await _repository.GetAssetRanges(_seed.AssetId);
            // Areas 50 and 100 are the two spaces. Both rents are 20, from the only contract.
            Assert.Equal(new decimal?[] { 50, 100, 20, 20 }, new[] { ranges.MinArea, ranges.MaxArea, ranges.MinRent, ranges.MaxRent });
            var stats = await _repository.GetGlobalStatsAsync(new[] { _seed.AssetId }, new[] { _seed.Name }, new[] { _seed.MarketId }, _seed.BrokerId);
            // The available area of 50 is the free space, which has no contract.
            Assert.Equal((1, 150m, 50m), (stats.AssetsCount, stats.TotalArea, stats.AvailableArea));
            var assets = await _repository.FindAsync(Predicates.Field<Asset>(a => a.BrokerId, Operator.Eq, _seed.BrokerId));
            Assert.Equal(2, assets.Single(a => a.Id == _seed.AssetId).Landlords.Count());
        }
    }
}
