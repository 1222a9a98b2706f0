/*
 * Checks MasterContractRepository against rows saved under a fresh broker id. It covers master
 * contracts with no lease behind them, the asset ids behind a master contract through both the
 * async and the sync call, and the tenant totals with and without filters. Lease.Filtered saves
 * the broker's rows first, then an archived lease and a master contract with no contract are
 * added, and the expected figures hold only with all these rows in place.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.MasterContractAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The empty master contracts, a master contract's assets and the tenant statistics.
    /// </summary>
    public class MasterContractRepositoryTests
    {
        [Fact]
        public async Task FindsTheEmptyOnesTheirAssetsAndTheRunningTenantsStats()
        {
            var repository = new MasterContractRepository();
            var brokerId = Lease.NewId();
            var rows = Lease.Filtered(brokerId);
            var lease = rows[0];
            new Lease { BrokerId = brokerId, IsArchived = true }.Add();
            var empty = new MasterContract { BrokerId = brokerId, ClientId = lease.ClientId, StartsAt = DateTime.Today };
            using (var context = repository.CreateContext())
            {
                // Insert is expected to fill empty.Id, which the assertions below compare against.
                repository.Insert(empty, context);
            }

            var stats = await repository.GetGlobalStatsAsync(null, null, null, brokerId);
            // Asset ids picked from rows by Lease.AllBut are combined with a city filter and a
            // market filter.
            var filtered = await repository.GetGlobalStatsAsync(Lease.AllBut(rows, 1, l => l.AssetId), new[] { "Brno" }, new[] { 1 }, brokerId);

            // Of the two ids, only the master contract saved without a lease comes back; the
            // lease's own master contract is left out.
            Assert.Equal(empty.Id, Assert.Single(await repository.GetMasterContractWithoutContracts(new[] { lease.MasterContractId, empty.Id })).Id);
            Assert.Equal(lease.AssetId, Assert.Single(await repository.GetAssetIdByMasterContractId(lease.MasterContractId)));
            Assert.Equal(lease.AssetId, Assert.Single(repository.GetAssetIdByMasterContractIdSync(lease.MasterContractId)));
            Assert.Equal((14, 14, 1550m), (stats.TenantsCount, stats.MasterContractsCount, stats.RentableArea));
            Assert.Equal((11, 11, 1150m), (filtered.TenantsCount, filtered.MasterContractsCount, filtered.RentableArea));
        }
    }
}
