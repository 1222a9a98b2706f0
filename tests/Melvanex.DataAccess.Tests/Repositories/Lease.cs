using System;
using System.Configuration;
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
        public int? MarketId { get; set; }
        public string Client { get; set; } = "Client";
        public int? IndustryId { get; set; }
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

        public static int NewId() => Random.Shared.Next(1000, int.MaxValue);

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
    SELECT @BrokerId, Id, CURRENT_DATE - 365, @EndsAt, @IsArchived, @RenewalStrategyId FROM c RETURNING Id),
k AS (INSERT INTO Contract (BrokerId, SpaceId, SpaceMonthlyRentCostPerMeter, MasterContractId, RentableArea, SpaceTypeId)
    SELECT @BrokerId, s.Id, @Price, m.Id, @Area, @SpaceTypeId FROM s, m RETURNING Id)
SELECT a.Id AS AssetId, o.Id AS TowerId, f.Id AS FloorId, s.Id AS SpaceId, c.Id AS ClientId, m.Id AS MasterContractId, k.Id AS ContractId
FROM a, o, f, s, c, m, k", this);
    }
}
