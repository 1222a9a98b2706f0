using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.FloorAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The floor range of an asset, on the rows of an AssetSeed.
    /// </summary>
    public class FloorsRepositoryTests
    {
        [Fact]
        public async Task GetFloorRangeByAssetAsyncGivesTheLowestAndHighestFloor()
        {
            var seed = AssetSeed.Create();
            var range = await new FloorsRepository().GetFloorRangeByAssetAsync(seed.AssetId, seed.BrokerId);
            Assert.Equal((1, 2), (range.MinFloor, range.MaxFloor));
        }
    }
}
