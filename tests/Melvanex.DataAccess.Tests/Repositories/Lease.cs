using System;
using System.Configuration;
using System.Linq;
using Dapper;
using Npgsql;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Add stores an asset with a tower, floor and space, let by one contract under a new client's
    /// master contract, and returns a lease with their ids.
    /// </summary>
    public class Lease
    {
        public int BrokerId { get; set; }
        public string City { get; set; } = "Brno";
        public int? MarketId { get; set; } = 1;
        public string Client { get; set; } = "Client";
        public int? IndustryId { get; set; }
        public DateTime StartsAt { get; set; } = DateTime.Today.AddDays(-365);
        public DateTime? EndsAt { get; set; } = DateTime.Today.AddYears(1);
        public bool IsArchived { get; set; }
        public int? RenewalStrategyId { get; set; }
        public int? SpaceTypeId { get; set; } = 1;
        public decimal Area { get; set; } = 100;
        public decimal? Price { get; set; } = 20;

        public int AssetId { get; set; }
        public int TowerId { get; set; }
        public int FloorId { get; set; }
        public int SpaceId { get; set; }
        public int ClientId { get; set; }
        public int MasterContractId { get; set; }
        public int ContractId { get; set; }

        public static int NewId() => Random.Shared.Next(1000000, int.MaxValue - 10);

        /// <summary>
        /// The broker's leases for the search filters: the first (150 m²) passes those the tests use (the
        /// assets but the second's, the towers but the third's, rent 15 to 25, expiry tomorrow to a year
        /// on, start a year ago to today, name "lie", space type, industry and market 1, Brno), each
        /// other (100 m², the one in Ostrava 200) fails just one.
        /// </summary>
        public static Lease[] Filtered(int brokerId) => new[]
        {
            new Lease { Area = 150 }, new Lease(), new Lease(), new Lease { Price = 10 }, new Lease { Price = 30 },
            new Lease { EndsAt = DateTime.Today }, new Lease { EndsAt = DateTime.Today.AddYears(2) },
            new Lease { StartsAt = DateTime.Today.AddYears(-2) }, new Lease { StartsAt = DateTime.Today.AddDays(1) },
            new Lease { Client = "Other" }, new Lease { SpaceTypeId = 2 }, new Lease { IndustryId = 2 },
            new Lease { City = "Ostrava", Area = 200 }, new Lease { MarketId = 2 }
        }.Select(l => { l.BrokerId = brokerId; l.IndustryId ??= 1; return l.Add(); }).ToArray();

        public static int[] AllBut(Lease[] leases, int skip, Func<Lease, int> id) => leases.Where((l, i) => i != skip).Select(id).ToArray();

        public static T Sql<T>(string sql, object param = null)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
            {
                return connection.QueryFirstOrDefault<T>(sql, param);
            }
        }

        public Lease Add() => Sql<Lease>(@"
WITH a AS (INSERT INTO Asset (BrokerId, MarketId, Name, City) VALUES (@BrokerId, @MarketId, 'Asset', @City) RETURNING Id),
o AS (INSERT INTO AssetObject (AssetId, Name, BrokerId, IsDisplayOnStackingPlan) SELECT Id, 'Tower', @BrokerId, TRUE FROM a RETURNING Id, AssetId),
f AS (INSERT INTO Floor (BrokerId, AssetId, AssetObjectId, Number) SELECT @BrokerId, AssetId, Id, 1 FROM o RETURNING Id, AssetId, AssetObjectId),
s AS (INSERT INTO Space (BrokerId, AssetId, AssetObjectId, FloorId, SpaceTypeId, RentableArea)
    SELECT @BrokerId, AssetId, AssetObjectId, Id, @SpaceTypeId, @Area FROM f RETURNING Id),
c AS (INSERT INTO Client (State, Name, BrokerId, IndustryId) VALUES (1, @Client, @BrokerId, @IndustryId) RETURNING Id),
m AS (INSERT INTO MasterContract (BrokerId, ClientId, StartsAt, EndsAt, IsArchived, RenewalStrategyId)
    SELECT @BrokerId, Id, @StartsAt, @EndsAt, @IsArchived, @RenewalStrategyId FROM c RETURNING Id),
k AS (INSERT INTO Contract (BrokerId, SpaceId, SpaceMonthlyRentCostPerMeter, MasterContractId, RentableArea, SpaceTypeId)
    SELECT @BrokerId, s.Id, @Price, m.Id, @Area, @SpaceTypeId FROM s, m RETURNING Id)
SELECT a.Id AS AssetId, o.Id AS TowerId, f.Id AS FloorId, s.Id AS SpaceId, c.Id AS ClientId, m.Id AS MasterContractId, k.Id AS ContractId
FROM a, o, f, s, c, m, k", this);
    }
}
