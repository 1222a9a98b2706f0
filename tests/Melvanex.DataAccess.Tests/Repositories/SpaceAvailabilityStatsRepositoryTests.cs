/*
 * Exercises SpaceAvailabilityStatsRepository on one SpaceRows set per scene, whose let space (100
 * m²) and free space (50 m²) give a total of 150. One test writes daily rows through the three
 * update calls and reads the series with and without filters. The other sets up an asset's figures
 * and then has ProcessExpiredContracts free the area of ended leases. Figures returns the broker's
 * whole series as (total, available) pairs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.SpaceAvailabilityAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The day's availability figures of an asset: their updates, series, setup and the expired leases,
    /// on saved rows of a broker of their own.
    /// </summary>
    public class SpaceAvailabilityStatsRepositoryTests
    {
        private readonly SpaceAvailabilityStatsRepository _repository = new SpaceAvailabilityStatsRepository();

        private async Task<(decimal, decimal)[]> Figures(SpaceRows r) =>
            (await _repository.GetStatsAsync(null, null, null, r.BrokerId)).Select(s => (s.TotalSpacesArea, s.TotalAvailableArea)).ToArray();

        [Fact]
        public async Task UpdatesAddToTheDaysRowWhichStartsFromTheLatestAndTheSeriesIsFiltered()
        {
            var r = new SpaceRows();
            var day = DateTime.Today.AddDays(-10);
            // Creates the day's row with 100 total and 40 available; the 9:00 time still lands on
            // that day.
            _repository.UpdateStats(day.AddHours(9), 100, 40, r.AssetId, r.BrokerId);
            // Adds 10 to the same day's total, giving 110, even though the date is passed as UTC
            // midnight.
            _repository.UpdateTotalAreaStats(DateTime.SpecifyKind(day, DateTimeKind.Utc), 10, r.AssetId, r.BrokerId);
            // The next day has no row yet, so one starts from the latest figures (110, 40) and
            // takes 5 off the available area, giving 110 and 35.
            _repository.UpdateAvailabilityAreaStats(day.AddDays(1), -5, r.AssetId, r.BrokerId);

            var series = await _repository.GetStatsAsync(new[] { r.AssetId }, new[] { r.MarketId }, new[] { r.City }, r.BrokerId);
            Assert.Equal(new[] { (day, 110m, 40m), (day.AddDays(1), 110m, 35m) },
                series.Select(s => (s.Date, s.TotalSpacesArea, s.TotalAvailableArea)));
            // A market id with no asset of this broker yields no rows at all.
            Assert.Empty(await _repository.GetStatsAsync(null, new[] { r.MarketId + 1 }, null, r.BrokerId));
        }

        [Fact]
        public async Task SetupWritesTheAssetsAreasAndEndedLeasesCountAsAvailable()
        {
            var today = new SpaceRows();
            // The free space gets a lease ending today, so setup finds both spaces let and nothing
            // available.
            today.AddLease(today.FreeSpaceId, 50, -100, 0, 15);
            _repository.SetupAvailabilityStatsForAsset(null, today.AssetId, today.BrokerId);
            Assert.Equal(new[] { (150m, 0m) }, await Figures(today));
            _repository.ProcessExpiredContracts(today.AssetId, true);
            // After processing, the lease ending today counts as ended and the free space's 50 m²
            // become available.
            Assert.Equal(new[] { (150m, 50m) }, await Figures(today));

            // The let space's lease ended 31 days ago, but another lets it today.
            var all = new SpaceRows();
            all.AddLease(all.FreeSpaceId, 50, -100, -10, 15);
            _repository.SetupAvailabilityStatsForAsset(DateTime.SpecifyKind(DateTime.Today.AddDays(-35), DateTimeKind.Utc), all.AssetId, all.BrokerId);
            _repository.ProcessExpiredContracts(all.AssetId, false);
            // Setup writes the first row, and processing adds a second one with the free space's
            // 50 m² freed.
            Assert.Equal(new[] { (150m, 0m), (150m, 50m) }, await Figures(all));
        }
    }
}
