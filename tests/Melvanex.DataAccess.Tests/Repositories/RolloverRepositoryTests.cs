/*
 * Saves seven leases under a fresh broker and checks RolloverRepository. Get sums rentable area by
 * the year the leases end, and GetDetails lists the master contracts behind those years. The lease
 * that ended yesterday and the archived one add nothing to either result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.RolloverAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The let area by the year its leases end in, and the leases behind it.
    /// </summary>
    public class RolloverRepositoryTests
    {
        [Fact]
        public async Task GivesTheAreaEndingInEachComingYearAndItsLeases()
        {
            var repository = new RolloverRepository();
            var brokerId = Lease.NewId();
            var year = DateTime.Today.Year;
            var first = new Lease { BrokerId = brokerId, EndsAt = new DateTime(year + 1, 3, 1), Area = 100 }.Add();
            var second = new Lease { BrokerId = brokerId, EndsAt = new DateTime(year + 1, 9, 1), Area = 50 }.Add();
            var later = new Lease { BrokerId = brokerId, EndsAt = new DateTime(year + 3, 1, 1), Area = 70, City = "Ostrava" }.Add();
            new Lease { BrokerId = brokerId, EndsAt = DateTime.Today.AddDays(-1) }.Add();
            new Lease { BrokerId = brokerId, IsArchived = true }.Add();
            var otherMarket = new Lease { BrokerId = brokerId, City = "Ostrava", MarketId = 2 }.Add();
            new Lease { BrokerId = brokerId, City = "Ostrava" }.Add();

            // The asset ids leave out the expired, the archived and the last Ostrava lease, and
            // otherMarket's MarketId 2 fails the market filter of 1.
            var items = await repository.Get(new[] { first.AssetId, second.AssetId, later.AssetId, otherMarket.AssetId }, null, new[] { 1 }, brokerId);
            var details = await repository.GetDetails(null, new[] { "Brno" }, null, brokerId);

            // Year + 1 holds first and second, 100 + 50 = 150; later alone gives 70 in year + 3.
            Assert.Equal(new[] { (year + 1, 150m), (year + 3, 70m) }, items.Select(i => (i.Year, i.RentableArea)));
            // The Brno filter keeps out all three Ostrava leases, so only first and second remain,
            // both in year + 1.
            Assert.Equal(new[] { (year + 1, first.MasterContractId), (year + 1, second.MasterContractId) },
                details.Select(d => (d.Year, d.MasterContractId)));
        }
    }
}
