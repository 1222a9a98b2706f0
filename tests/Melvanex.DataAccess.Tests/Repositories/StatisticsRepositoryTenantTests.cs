/*
 * Saves the Lease.Filtered rows under a fresh broker id and calls GetActiveTenantsGlobalStats with
 * every filter set at once, using asset and tower ids picked from those rows by Lease.AllBut.
 * Together the filters narrow the result to one tenant with one master contract of 150 m².
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.StatisticsAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The tenant statistics of StatisticsRepository, with the contract search's filters.
    /// </summary>
    public class StatisticsRepositoryTenantTests
    {
        [Fact]
        public async Task ActiveTenantsGlobalStatsTotalTheMasterContractsTheFiltersFind()
        {
            var repository = new StatisticsRepository();
            var brokerId = Lease.NewId();
            var rows = Lease.Filtered(brokerId);
            var today = DateTime.Today;

            var filtered = await repository.GetActiveTenantsGlobalStats(Lease.AllBut(rows, 1, l => l.AssetId), brokerId, 0, 15, 25,
                today.AddDays(1), today.AddYears(1), today.AddYears(-1), today, "lie", Lease.AllBut(rows, 2, l => l.TowerId),
                new[] { 1 }, new[] { 1 }, new[] { "Brno" }, new[] { 1 });

            Assert.Equal((1, 1, 150m), (filtered.TenantsCount, filtered.MasterContractsCount, filtered.RentableArea));
        }
    }
}
