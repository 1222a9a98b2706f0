/*
 * Writes client-test rows through the caller's context, so a test can add clients, assets and
 * leases inside one using block. Client goes through ClientRepository and hands back the entity.
 * Asset and Lease run SQL directly, and Lease needs a Client that has already been inserted.
 */
using System;
using System.Linq;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Repositories.ClientAgg;
using Melvanex.Domain.Aggregates.ClientAgg;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Rows for the client tests: clients, assets, and leases (a master
    /// contract with one contract of one space).
    /// </summary>
    internal static class LeaseRows
    {
        /// <summary>
        /// Returns the object passed to Insert, so Lease can read its Id and BrokerId afterwards.
        /// </summary>
        public static Client Client(IDbContext context, int brokerId, string name, string city = null, int? industryId = null)
        {
            var client = new Client { BrokerId = brokerId, Name = name, City = city, IndustryId = industryId };
            new ClientRepository().Insert(client, context);
            return client;
        }

        /// <summary>
        /// Returns the new asset id. The asset gets only a broker, a market and a fixed name.
        /// </summary>
        public static int Asset(IDbContext context, int brokerId, int marketId) =>
            context.Query<int>("INSERT INTO Asset (BrokerId, MarketId, Name) VALUES (@brokerId, @marketId, 'Asset') RETURNING Id",
                new { brokerId, marketId }).Single();

        public static void Lease(IDbContext context, Client client, int assetId, DateTime startsAt, DateTime? endsAt)
        {
            // One statement creates a master contract and a 100 m2 space, then a contract linking
            // them. The space points at asset object and floor 0 rather than at rows made here. A
            // null endsAt is stored as given, and MarketplaceClientRepositoryTests uses it for a
            // running lease.
            context.Execute(@"
WITH m AS (INSERT INTO MasterContract (BrokerId, ClientId, StartsAt, EndsAt, IsArchived)
           VALUES (@BrokerId, @Id, @startsAt, @endsAt, false) RETURNING Id),
     s AS (INSERT INTO Space (BrokerId, AssetId, AssetObjectId, FloorId, RentableArea)
           VALUES (@BrokerId, @assetId, 0, 0, 100) RETURNING Id)
INSERT INTO Contract (BrokerId, SpaceId, MasterContractId, RentableArea) SELECT @BrokerId, s.Id, m.Id, 100 FROM m, s",
                new { client.BrokerId, client.Id, assetId, startsAt, endsAt });
        }
    }
}
