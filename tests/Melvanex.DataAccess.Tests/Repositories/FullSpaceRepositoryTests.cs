/*
 * Runs FullSpaceRepository's search, totals and key lookups against the rows of a SpaceRows
 * instance. Going by the assertions, those rows hold one let space with two contracts of a client
 * named Tenant, and one free space. The first test filters down to the let space alone, then
 * checks sort order, a limited call and two single filters. The second checks the totals and that
 * reads by keys and by ids attach the contract, client and asset.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.SpaceAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The full-space search, its totals and the reads by keys, on saved rows of a broker of their own.
    /// </summary>
    public class FullSpaceRepositoryTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own SpaceRows.
        /// </summary>
        private readonly SpaceRows _rows = new SpaceRows();
        private readonly FullSpaceRepository _repository = new FullSpaceRepository();

        [Fact]
        public async Task FindByCriteriaFiltersSortsAndPagesSpacesWithTheirLeases()
        {
            var r = _rows;
            // Every filter is given, and only the let space is expected to pass, together with its
            // lease data.
            var page = await _repository.FindByCriteriaAsync(new[] { r.AssetId }, r.BrokerId, 0, null, 40, 200, 10m, 30m, null, null, null, null,
                3, 3, new[] { r.TowerId }, new[] { r.SpaceTypeId }, new[] { r.City }, new[] { r.MarketId }, 1, "Area", 1, 1, 1);
            var let = Assert.Single(page);

            Assert.Equal(r.LetSpaceId, let.Id);
            Assert.Equal("Tenant", let.Contract.MasterContract.Client.Name);
            Assert.Equal(r.MasterContractId, let.Contract.MasterContractId);
            // Both contracts of the let space come back, at 12 and 18 per m2 in this order.
            Assert.Equal(new[] { 12m, 18m }, let.Contracts.Select(c => c.SpaceMonthlyRentCostPerMeter.Value));
            // The floor number, tower, city and space type name are joined onto the same row.
            Assert.Equal((3, r.TowerId, r.City, "Office"), (let.Floor.Number, let.AssetObject.Id, let.Asset.City, let.SpaceTypeName));
            Assert.Equal(new[] { r.FreeSpaceId }, (await _repository.FindByCriteriaAsync(null, r.BrokerId, 0, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, 1, "Name", 0, 2, 1)).Select(s => s.Id));

            var all = await _repository.FindByCriteriaAsync(null, r.BrokerId, 0, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, 1, "AskingPrice", 0);
            // Without the trailing arguments both spaces come back, ordered by asking price with
            // the free space first. The free space has an empty Contracts list.
            Assert.Equal(new[] { r.FreeSpaceId, r.LetSpaceId }, all.Select(s => s.Id));
            Assert.Empty(all.First().Contracts);
            // Setting the third argument to 1 keeps only the free space. Setting the fourth to 1
            // with bounds 15 to 20 keeps only the let space.
            Assert.Equal(new[] { r.FreeSpaceId }, (await _repository.FindByCriteriaAsync(null, r.BrokerId, 1, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, 1, "Name", 0)).Select(s => s.Id));
            Assert.Equal(new[] { r.LetSpaceId }, (await _repository.FindByCriteriaAsync(null, r.BrokerId, 0, 1, null, null, null, null, 15m, 20m, null, null,
                null, null, null, null, null, null, 1, "Name", 0)).Select(s => s.Id));
        }

        [Fact]
        public async Task GetsTotalsAndFullSpacesByKeysAndIds()
        {
            var r = _rows;
            var stats = await _repository.GetSpaceStatsByCriteriaAsync(new[] { r.AssetId }, r.BrokerId, 0, null, null, null, null, null, null, null, null,
                null, null, null, null);
            // Two spaces totalling 150 m2, of which 50 m2 count as available.
            Assert.Equal((2, 150m, 50m), (stats.SpacesCount, stats.TotalArea, stats.AvailableArea));

            var full = await _repository.GetFullByKeys(r.LetSpaceId, r.AssetId, 1);
            Assert.Equal((r.MasterContractId, "Tenant", "Office"), (full.Contract.MasterContractId, full.Contract.MasterContract.Client.Name, full.SpaceTypeName));
            Assert.Equal(2, full.Contracts.Count());
            // Space and asset ids must match together: the let space under another asset id gives
            // null.
            Assert.Null(await _repository.GetFullByKeys(r.LetSpaceId, r.AssetId + 1, 1));

            var byIds = (await _repository.GetFullByIds(new[] { r.FreeSpaceId, r.LetSpaceId })).ToList();
            // The let space comes first although the free space was asked for first, so the input
            // order is not kept.
            Assert.Equal(new[] { r.LetSpaceId, r.FreeSpaceId }, byIds.Select(s => s.Id));
            Assert.Equal(("Tenant", r.City), (byIds[0].Contract.MasterContract.Client.Name, byIds[1].Asset.City));
            // The free space has no contract, so Contract is null while its asset is still filled
            // in.
            Assert.Null(byIds[1].Contract);
        }
    }
}
