/*
 * Reads asset objects for a broker through three queries, each creating its own context and
 * disposing it once the awaited query returns. The market-and-type search turns joined rows of
 * unit, asset object and location into one AssetObjectDeal per asset object, with its units
 * gathered under it. The other two return the broker's visible asset objects with their asset
 * attached, or just the ids of the available ones.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.AssetObjectAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.AssetObjectAgg
{
    /// <summary>
    /// The base class is given AssetObject for all four entity type arguments and int as the key
    /// type.
    /// </summary>
    public class AssetObjectRepository : RepositoryBase<AssetObject, AssetObject, AssetObject, AssetObject, int>, IAssetObjectRepository
    {
        #region Constructor

        public AssetObjectRepository(string connectionStringName = DataAccessConstants.DefaultConnectionName)
            : base(connectionStringName)
        { }

        #endregion

        #region IAssetObjectRepository Members

        /// <summary>
        /// A null broker id, or a null or empty id list, marks that filter as not supplied;
        /// availability is always passed through.
        /// </summary>
        public async Task<IEnumerable<AssetObjectDeal>> FindAllByMarketAndTypeIds(int? brokerId, IList<int> marketIds, IList<int> unitTypeIds, decimal? areaFrom, decimal? areaTo, int availability)
        
        {
            using (IDbContext ctx = CreateContext())
            {
                var assetObjectQuery = AssetObjectQueries.AssetObjectFindByMarketsAndType;
                // Keyed by AssetObjectId so that every joined row for the same asset object lands
                // on one instance; these values, not the query's own result, are what the method
                // returns.
                var objects = new Dictionary<int, AssetObjectDeal>();

                // Each row is split into a SpaceDeal, an AssetObjectDeal and a Location, with the
                // second starting at column AssetId and the third at CountryId.
                await ctx.QueryAsync<Domain.Aggregates.SpaceAgg.SpaceDeal,
                    AssetObjectDeal, Domain.Aggregates.LocationAgg.Location,
                        AssetObjectDeal>(
                              sql: assetObjectQuery
                          , map: (space, assetObject, location) =>
                              {
                                  // Only the first row of an asset object sets its location and is
                                  // stored; later rows switch to the stored instance, so three
                                  // rows with AssetObjectId 7 give one deal holding three units.
                                  if (!objects.ContainsKey(assetObject.AssetObjectId))
                                  {
                                      assetObject.Location = location;
                                      objects.Add(assetObject.AssetObjectId, assetObject);
                                  }
                                  assetObject = objects[assetObject.AssetObjectId];
                                  assetObject.Units.Add(space);
                                  return assetObject;
                              }
                          , param: new
                              {
                                  HasBrokerId = brokerId.HasValue ? 1 : 0,
                                  BrokerId = brokerId,
                                  HasMarketId = !(marketIds == null || marketIds.Count == 0) ? 1 : 0,
                                  MarketIds = marketIds,
                                  HasUnitTypeId = !(unitTypeIds == null || unitTypeIds.Count == 0) ? 1 : 0,
                                  UnitTypeIds = unitTypeIds,
                                  AreaFrom = areaFrom,
                                  AreaTo = areaTo,
                                  Availability = availability
                              }
                          , splitOn: "AssetId, CountryId"
                    );

                return objects.Values;
            }
        }

        public async Task<IEnumerable<AssetObject>> FindAllByBrokerId(int? brokerId)
        {
            using (IDbContext ctx = CreateContext())
            {
                var assetObjectQuery = AssetObjectQueries.AssetObjectsGetVisibleByBrokerId;

                var result = await ctx.QueryAsync<AssetObject, Domain.Aggregates.AssetAgg.Asset, AssetObject>(
                    sql: assetObjectQuery,
                    map: (assetObject, asset) =>
                    {
                        assetObject.Asset = asset;
                        return assetObject;
                    },
                    param: new { BrokerId = brokerId },
                    splitOn: "Id");

                return result;
            }
        }

        public async Task<IEnumerable<int>> FindAvailableIdsByBrokerId(int? brokerId)
        {
            using (IDbContext ctx = CreateContext())
            {
                var assetObjectQuery = AssetObjectQueries.AssetObjectsGetAvailableIdsByBrokerId;

                var result = await ctx.QueryAsync<int>(sql: assetObjectQuery, param: new { BrokerId = brokerId});

                return result;
            }
        }

        #endregion
    }
}
