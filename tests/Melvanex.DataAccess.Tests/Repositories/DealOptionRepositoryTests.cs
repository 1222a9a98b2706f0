/*
 * Checks that DealOptionRepository loads options with their towers and spaces, and keeps an option
 * that has no tower.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Deal options with their towers and spaces.
    /// </summary>
    public class DealOptionRepositoryTests
    {
        [Fact]
        public async Task OptionsComeWithTheirTowersAndSpacesAndAnOptionWithoutTowersIsKept()
        {
            var s = new DealScene();
            var repository = new DealOptionRepository();

            var tower = (await repository.GetByIdAsync(s.OptionId)).Objects.Single();
            Assert.Equal(new[] { "Asset", "Tower" }, new[] { tower.AssetName, tower.AssetObjectName });
            Assert.Equal(120m, tower.Spaces.Single().RentableArea);

            // The options are ordered by Id here, so the assertions don't rest on the repository's
            // order. The option without towers comes back with an empty Objects list.
            var options = (await repository.GetByDealIdAsync(s.LiveDealId)).OrderBy(o => o.Id);
            Assert.Equal(new[] { s.OptionId, s.EmptyOptionId }, options.Select(o => o.Id));
            Assert.Empty(options.Last().Objects);
        }
    }
}
