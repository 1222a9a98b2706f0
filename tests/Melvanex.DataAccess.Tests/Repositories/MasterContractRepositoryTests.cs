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
            var lease = new Lease { BrokerId = brokerId, Area = 100 }.Add();
            new Lease { BrokerId = brokerId, Area = 40 }.Add();
            new Lease { BrokerId = brokerId, IsArchived = true }.Add();
            var empty = new MasterContract { BrokerId = brokerId, ClientId = lease.ClientId, StartsAt = DateTime.Today };
            using (var context = repository.CreateContext())
            {
                repository.Insert(empty, context);
            }

            var stats = await repository.GetGlobalStatsAsync(null, null, null, brokerId);

            Assert.Equal(empty.Id, Assert.Single(await repository.GetMasterContractWithoutContracts(new[] { lease.MasterContractId, empty.Id })).Id);
            Assert.Equal(lease.AssetId, Assert.Single(await repository.GetAssetIdByMasterContractId(lease.MasterContractId)));
            Assert.Equal(lease.AssetId, Assert.Single(repository.GetAssetIdByMasterContractIdSync(lease.MasterContractId)));
            Assert.Equal((2, 2, 140m), (stats.TenantsCount, stats.MasterContractsCount, stats.RentableArea));
        }
    }
}
