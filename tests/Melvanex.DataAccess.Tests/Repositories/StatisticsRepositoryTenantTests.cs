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
            var lease = new Lease { BrokerId = brokerId, Client = "Tenant", MarketId = 3, Area = 120 }.Add();
            new Lease { BrokerId = brokerId, Area = 80 }.Add();
            var today = DateTime.Today;

            var filtered = await repository.GetActiveTenantsGlobalStats(new[] { lease.AssetId }, brokerId, 0, 20, 20,
                today, today.AddYears(1), today.AddYears(-1), today, "tenant", new[] { lease.TowerId }, new[] { 1 },
                new int[0], new[] { "Brno" }, new[] { 3 });

            Assert.Equal((1, 1, 120m), (filtered.TenantsCount, filtered.MasterContractsCount, filtered.RentableArea));
        }
    }
}
