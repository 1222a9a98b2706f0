/*
 * Inserts, in one SQL statement, a full set of linked rows for a new broker and returns their ids
 * for the repository tests. Create picks a unique name, runs the statement through a DbContext and
 * maps its single result row onto the properties.
 */
using System;
using Melvanex.DataAccess.Base;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The rows of the asset, tower, floor and market tests, for a new broker: an asset (state 2) with
    /// two landlords, a shown tower whose floor 1 holds a space of 100 let now at 20 a meter and floor 2
    /// a free space of 50, and a hidden tower; and an empty asset (state 1) in a second market.
    /// </summary>
    public class AssetSeed
    {
        /// <summary>
        /// PostgreSQL runs every data-modifying WITH part once, on one snapshot, so no part sees
        /// another part's new rows. Each later INSERT therefore joins the RETURNING output of
        /// earlier ones, and al and k still run although the final SELECT never reads them. Floors
        /// and spaces are made only for the tower whose v is true, one space per floor number n,
        /// with type n and area 150 − 50n: n = 1 gives 100, let by k at 100 and 20, and n = 2 gives
        /// the free 50. Since b, a and e each return one row, the final SELECT returns one row.
        /// </summary>
        private const string Sql = @"
WITH b AS (INSERT INTO Broker (Name) VALUES (@Name) RETURNING Id),
m AS (INSERT INTO Market (Name) VALUES (@Name), (@Name || '-b') RETURNING Id, Name),
a AS (INSERT INTO Asset (BrokerId, MarketId, Name, Street, City, State)
      SELECT b.Id, m.Id, @Name, 'Main Street 1', @Name, 2 FROM b, m WHERE m.Name = @Name RETURNING Id),
e AS (INSERT INTO Asset (BrokerId, MarketId, Name, City, State)
      SELECT b.Id, m.Id, m.Name, m.Name, 1 FROM b, m WHERE m.Name <> @Name RETURNING Id, MarketId),
l AS (INSERT INTO Landlord (BrokerId, Name) SELECT b.Id, @Name || n FROM b, unnest('{-2,-1}'::text[]) n RETURNING Id),
al AS (INSERT INTO AssetLandlord (AssetId, LandlordId) SELECT a.Id, l.Id FROM a, l),
t AS (INSERT INTO AssetObject (AssetId, Name, BrokerId, CountryId, City, IsDisplayOnStackingPlan)
      SELECT a.Id, 'Tower', b.Id, 1, @Name, v FROM a, b, unnest('{t,f}'::bool[]) v RETURNING Id, IsDisplayOnStackingPlan AS v),
f AS (INSERT INTO Floor (BrokerId, AssetId, AssetObjectId, Number)
      SELECT b.Id, a.Id, t.Id, n FROM b, a, t, generate_series(1, 2) n WHERE v RETURNING Id, Number),
s AS (INSERT INTO Space (BrokerId, AssetId, AssetObjectId, FloorId, SpaceTypeId, NumericNumber, RentableArea)
      SELECT b.Id, a.Id, t.Id, f.Id, Number, Number, 150 - 50 * Number FROM b, a, t, f WHERE v RETURNING Id, NumericNumber AS n),
c AS (INSERT INTO Client (State, Name, BrokerId) SELECT 0, @Name, b.Id FROM b RETURNING Id),
mc AS (INSERT INTO MasterContract (BrokerId, ClientId, StartsAt, IsArchived) SELECT b.Id, c.Id, now() - interval '1 year', false FROM b, c RETURNING Id),
k AS (INSERT INTO Contract (BrokerId, SpaceId, MasterContractId, RentableArea, SpaceMonthlyRentCostPerMeter) SELECT b.Id, s.Id, mc.Id, 100, 20 FROM b, s, mc WHERE n = 1)
SELECT b.Id AS BrokerId, (SELECT Id FROM m WHERE Name = @Name) AS MarketId, e.MarketId AS SecondMarketId, a.Id AS AssetId,
       e.Id AS EmptyAssetId, (SELECT Id FROM t WHERE v) AS TowerId, (SELECT Id FROM s WHERE n = 1) AS LetSpaceId,
       (SELECT Id FROM s WHERE n = 2) AS FreeSpaceId
FROM b, a, e";

        /// <summary>
        /// Create sets Name itself; it is not read from the query. It names the broker, the first
        /// market, the asset and the asset's city.
        /// </summary>
        public string Name { get; set; }
        public int BrokerId { get; set; }
        public int MarketId { get; set; }
        public int SecondMarketId { get; set; }
        public int AssetId { get; set; }
        public int EmptyAssetId { get; set; }
        public int TowerId { get; set; }
        public int LetSpaceId { get; set; }
        public int FreeSpaceId { get; set; }

        public static AssetSeed Create()
        {
            // A GUID in "N" form gives each seed distinct names, so rows from other runs don't
            // clash with a test's name filters.
            var name = "Asset" + Guid.NewGuid().ToString("N");
            using (var context = new DbContext(DataAccessConstants.DefaultConnectionName))
            {
                // QueryFirst maps the single row onto the id properties by column alias.
                var seed = context.QueryFirst<AssetSeed>(Sql, new { Name = name });
                seed.Name = name;
                return seed;
            }
        }
    }
}
