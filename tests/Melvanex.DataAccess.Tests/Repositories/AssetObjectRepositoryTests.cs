/*
 * Checks AssetObjectRepository's tower reads against the rows one AssetSeed inserts. xUnit builds
 * a new instance of the class for each test, so each test gets its own seed with a new broker and
 * reads only that broker's rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.AssetObjectAgg;
using Melvanex.Domain.Aggregates.AssetObjectAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The tower searches, on the rows of an AssetSeed.
    /// </summary>
    public class AssetObjectRepositoryTests
    {
        private readonly AssetSeed _seed = AssetSeed.Create();
        private readonly AssetObjectRepository _repository = new AssetObjectRepository();

        /// <summary>
        /// Awaits the towers and flattens their units into one sequence of ids, in the order the
        /// repository returned them.
        /// </summary>
        private static async Task<IEnumerable<int>> UnitIds(Task<IEnumerable<AssetObjectDeal>> towers) =>
            (await towers).SelectMany(t => t.Units).Select(u => u.Id);

        [Fact]
        public async Task FindAllByMarketAndTypeIdsGivesEachTowerWithItsLocationAndTheUnitsThatMatch()
        {
            // Of the seed's two towers, only the shown one comes back. Its location city is the
            // seed name, because the seed's tower rows set City to that name.
            var tower = (await _repository.FindAllByMarketAndTypeIds(_seed.BrokerId, new[] { _seed.MarketId }, null, null, null, 0)).Single();
            Assert.Equal((_seed.TowerId, _seed.AssetId, _seed.Name), (tower.AssetObjectId, tower.AssetId, tower.Location.City));
            Assert.Equal(new[] { _seed.LetSpaceId, _seed.FreeSpaceId }, tower.Units.Select(u => u.Id));
            // The let space has type 1 and area 100, and the free space has type 2 and area 50.
            // Each of these two calls keeps exactly one of them.
            Assert.Equal(new[] { _seed.FreeSpaceId }, await UnitIds(_repository.FindAllByMarketAndTypeIds(_seed.BrokerId, null, null, null, null, 1)));
            Assert.Equal(new[] { _seed.LetSpaceId }, await UnitIds(_repository.FindAllByMarketAndTypeIds(_seed.BrokerId, null, new[] { 1 }, 60, 100, 2)));
        }

        [Fact]
        public async Task FindAllByBrokerIdGivesTheShownTowersWithTheirAssetAndFindAvailableIdsThoseWithAFreeSpace()
        {
            var tower = (await _repository.FindAllByBrokerId(_seed.BrokerId)).Single();
            Assert.Equal((_seed.TowerId, _seed.AssetId, _seed.Name), (tower.Id, tower.Asset.Id, tower.Asset.Name));
            // Only the shown tower holds the seed's free space of 50, and its id is the one
            // returned.
            Assert.Equal(new[] { _seed.TowerId }, await _repository.FindAvailableIdsByBrokerId(_seed.BrokerId));
        }
    }
}
