/*
 * Checks that LandlordRepository returns the landlords of an AssetSeed's broker, ordered by name.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.LandlordAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// A broker's landlords, on the rows of an AssetSeed.
    /// </summary>
    public class LandlordRepositoryTests
    {
        [Fact]
        public async Task FindAllByBrokerIdAsyncGivesTheBrokersLandlordsByName()
        {
            var seed = AssetSeed.Create();
            var landlords = await new LandlordRepository().FindAllByBrokerIdAsync(seed.BrokerId);
            // Only names built from this seed's own name are expected, so landlords of other
            // brokers must not appear.
            Assert.Equal(new[] { seed.Name + "-1", seed.Name + "-2" }, landlords.Select(l => l.Name));
        }
    }
}
