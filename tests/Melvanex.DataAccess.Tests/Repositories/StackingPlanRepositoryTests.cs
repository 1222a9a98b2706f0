/*
 * Builds an asset with AssetSeed and checks that StackingPlanRepository.Get returns the tower's
 * floors from the top down. Floor 2 holds the free space with no tenant name, and floor 1 holds
 * the let space with the seed's Name as its tenant.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.StackingPlanAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The stacking plan of a tower, on the rows of an AssetSeed.
    /// </summary>
    public class StackingPlanRepositoryTests
    {
        [Fact]
        public async Task GetGivesTheTowersFloorsTopFirstEachWithItsSpacesAndTheirTenant()
        {
            var seed = AssetSeed.Create();
            var plan = await new StackingPlanRepository().Get(seed.AssetId, seed.TowerId);
            Assert.Equal(new[] { 2, 1 }, plan.Floors.Select(f => f.Number));
            Assert.Equal(new[] { seed.FreeSpaceId, seed.LetSpaceId }, plan.Floors.Select(f => f.Spaces.Single().SpaceId));
            Assert.Equal(new[] { null, seed.Name }, plan.Floors.Select(f => f.Spaces.Single().ClientName));
        }
    }
}
