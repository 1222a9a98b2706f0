/*
 * Checks SpaceRepository on the rows a SpaceRows saves. It covers a tower's free spaces by space
 * type, a space with its current lease, area and price statistics, and IsSpaceVacant over date
 * ranges against the let space's two leases and a lease added to the free space. xUnit builds a
 * new class instance for each test, so each test gets rows under a broker of its own, and the
 * lease added in the vacancy test reaches no other test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.SpaceAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// A tower's free spaces, a space with its lease, the statistics and the vacancy check, on saved
    /// rows of a broker of their own.
    /// </summary>
    public class SpaceRepositoryTests
    {
        private readonly SpaceRows _rows = new SpaceRows();
        private readonly ISpaceRepository _repository = new SpaceRepository();

        [Fact]
        public async Task GetsFreeSpacesTheSpaceWithItsLeaseAndStatistics()
        {
            var r = _rows;
            // The let space is under lease today, so only the free space is listed.
            Assert.Equal(new[] { r.FreeSpaceId }, (await _repository.GetAvailableSpaces(r.BrokerId, r.AssetId, r.TowerId, new[] { r.SpaceTypeId })).Select(s => s.Id));
            Assert.Empty(await _repository.GetAvailableSpaces(r.BrokerId, r.AssetId, r.TowerId, new[] { r.SpaceTypeId + 1 }));

            var let = await _repository.GetSpaceWithContract(r.LetSpaceId, r.BrokerId);
            // The current lease at 18 is returned, not the one at 12 that ended 31 days ago.
            Assert.Equal((r.MasterContractId, 18m), (let.Contract.MasterContract.Id, let.Contract.SpaceMonthlyRentCostPerMeter));
            Assert.Null(await _repository.GetSpaceWithContract(r.LetSpaceId, r.BrokerId + 1));

            var stats = await _repository.GetSpaceStatsAsync(new[] { r.AssetId }, r.BrokerId, 0, null, null, null, null, null, null, null, null, null,
                3, 3, new[] { r.TowerId }, new[] { r.SpaceTypeId }, new[] { r.City }, new[] { r.MarketId }, 1);
            // Two spaces of 100 and 50 m² give 150 in total, and the free one gives 50 available.
            // Asking prices of 20 and 15 average 17.5, and only the current lease's 18 enters the
            // in-place average.
            Assert.Equal((2, 150m, 50m, 17.5m, 18m, "Office"),
                (stats.SpacesCount, stats.TotalArea, stats.AvailableArea, stats.AverageAskingPrice, stats.AverageInPlacePrice, stats.SpaceTypeNames));
            Assert.Equal(1, (await _repository.GetSpaceStatsAsync(null, r.BrokerId, 2, 1, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, 1)).SpacesCount);
        }

        [Fact]
        public async Task IsSpaceVacantOnlyWhenNoOtherMasterContractsLeaseOverlaps()
        {
            var r = _rows;
            var today = DateTime.Today;
            // Days 10 to 20 fall inside the lease that runs from 30 days ago to 365 days ahead.
            Assert.False(await _repository.IsSpaceVacant(r.LetSpaceId, today.AddDays(10), today.AddDays(20), null, r.BrokerId));
            // Leaving out that master contract's own lease frees the range.
            Assert.True(await _repository.IsSpaceVacant(r.LetSpaceId, today.AddDays(10), today.AddDays(20), r.MasterContractId, r.BrokerId));
            // Days -500 to -400 overlap the older lease, which belongs to another master contract
            // and is not left out.
            Assert.False(await _repository.IsSpaceVacant(r.LetSpaceId, today.AddDays(-500), today.AddDays(-400), r.MasterContractId));
            // An open end from day 300 overlaps the lease that runs to day 365; from day 400 on,
            // nothing overlaps.
            Assert.False(await _repository.IsSpaceVacant(r.LetSpaceId, today.AddDays(300), null));
            Assert.True(await _repository.IsSpaceVacant(r.LetSpaceId, today.AddDays(400), null));

            r.AddLease(r.FreeSpaceId, 50, 30, null, 15);
            // The new lease from day 30 has no end, so every later range overlaps it; today to day
            // 29 ends just before it starts.
            Assert.False(await _repository.IsSpaceVacant(r.FreeSpaceId, today.AddDays(1000), today.AddDays(1001)));
            Assert.True(await _repository.IsSpaceVacant(r.FreeSpaceId, today, today.AddDays(29)));
        }
    }
}
