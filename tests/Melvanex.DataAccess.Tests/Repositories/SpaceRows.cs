using System;
using Melvanex.DataAccess.Repositories.SpaceAgg;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.AssetObjectAgg;
using Melvanex.Domain.Aggregates.BrokerAgg;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.FloorAgg;
using Melvanex.Domain.Aggregates.MarketAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The saved rows the space tests read, under a broker of their own: an asset in a market and city
    /// of its own, with a tower and floor 3 holding a let space (100 m², asking 20), let at 18 since 30
    /// days ago for a year after a lease at 12 that ended 31 days ago, and a free space (50 m², asking
    /// 15), both of a space type of their own named "Office" in locale 1.
    /// </summary>
    internal class SpaceRows
    {
        public readonly int BrokerId, MarketId, AssetId, TowerId, SpaceTypeId, LetSpaceId, FreeSpaceId, ClientId, MasterContractId;
        public readonly string City = "City" + Guid.NewGuid().ToString("N");

        public SpaceRows()
        {
            BrokerId = Insert(new Broker { Name = "Spaces" });
            MarketId = Insert(new Market { Name = City });
            AssetId = Insert(new Asset { BrokerId = BrokerId, MarketId = MarketId, Name = "Asset", City = City });
            TowerId = Insert(new AssetObject { AssetId = AssetId, BrokerId = BrokerId, Name = "Tower" });
            var floorId = Insert(new Floor { BrokerId = BrokerId, AssetId = AssetId, AssetObjectId = TowerId, Number = 3 });
            SpaceTypeId = -BrokerId;
            Insert(new SpaceTypeLocale { SpaceTypeId = SpaceTypeId, LocaleId = 1, Value = "Office" });
            LetSpaceId = Insert(new Space { BrokerId = BrokerId, AssetId = AssetId, AssetObjectId = TowerId, FloorId = floorId, SpaceTypeId = SpaceTypeId, Name = "A", RentableArea = 100, AskingPrice = 20 });
            FreeSpaceId = Insert(new Space { BrokerId = BrokerId, AssetId = AssetId, AssetObjectId = TowerId, FloorId = floorId, SpaceTypeId = SpaceTypeId, Name = "B", RentableArea = 50, AskingPrice = 15 });
            ClientId = Insert(new Client { BrokerId = BrokerId, Name = "Tenant" });
            MasterContractId = AddLease(LetSpaceId, 100, -30, 365, 18);
            AddLease(LetSpaceId, 100, -400, -31, 12);
        }

        /// <summary>
        /// Lets the space to the tenant from startsIn days after today to endsIn (open when null).
        /// </summary>
        public int AddLease(int spaceId, decimal area, int startsIn, int? endsIn, decimal price)
        {
            var masterContractId = Insert(new MasterContract { BrokerId = BrokerId, ClientId = ClientId, StartsAt = DateTime.Today.AddDays(startsIn), EndsAt = endsIn.HasValue ? DateTime.Today.AddDays(endsIn.Value) : null });
            Insert(new Contract { BrokerId = BrokerId, SpaceId = spaceId, MasterContractId = masterContractId, RentableArea = area, SpaceMonthlyRentCostPerMeter = price });
            return masterContractId;
        }

        private static int Insert<T>(T entity) where T : class
        {
            using (var context = new SpaceRepository().CreateContext())
            {
                return context.Insert<int, T>(entity);
            }
        }
    }
}
