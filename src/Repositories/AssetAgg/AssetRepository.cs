/*
 * Reads assets from the database by running SQL texts taken from AssetQueries, with parameters
 * supplied as anonymous objects whose property names match the query parameters. The three listing
 * methods first run their main query, then collect the returned asset ids and run
 * GetAssetsLandlords once for all of them. They group the landlord rows by AssetId and attach each
 * group to its asset's Landlords. Optional array filters are sent together with 0/1 flags, so the
 * query text can tell an absent filter from a given one. Every method opens its own context and
 * disposes it before returning, and most also hold a unit of work while they run.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.GlobalStatsAgg;
using Melvanex.DataAccess.Queries;

#endregion

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
    /// <summary>
    /// Passes Asset for each of the four entity type arguments of the generic base, with int keys.
    /// </summary>
    public class AssetRepository : RepositoryBase<Asset, Asset,
        Asset, Asset, int>, IAssetRepository
    {
        public AssetRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        { }

        /// <summary>
        /// Returns the first AssetRanges row that the query yields for the given asset.
        /// </summary>
        public async Task<AssetRanges> GetAssetRanges(int assetId)
        {
            using (var ctx = CreateContext())
            {
                var sql = AssetQueries.AssetGetRanges;
                return await ctx.QueryFirstAsync<AssetRanges>(sql, new { assetId });
            }
        }

        /// <summary>
        /// Keeps the base lookup unchanged and then fills in landlords, so callers of the generic
        /// find also get each asset's Landlords.
        /// </summary>
        public override async Task<IEnumerable<Asset>> FindAsync(IPredicate specification, IList<ISort> sort = null)
        {
            var assets = await base.FindAsync(specification, sort);
            // The ids are collected so that a single landlord query can serve the whole result
            // set, instead of one query per asset.
            var assetIds = assets.Select(a => a.Id).ToList();
            using (var ctx = CreateContext())
            using (ctx.CreateUnitOfWork())
            {
                // This runs on a second context opened after the base call has finished, inside
                // its own unit of work.
                var result = await ctx.QueryAsync<AssetLandlord>(AssetQueries.GetAssetsLandlords, new { assetIds });
                // Maps each asset id to its group of landlord rows; for example, rows with AssetId
                // 5, 5 and 9 give key 5 with two landlords and key 9 with one.
                var assetDictionary = result.GroupBy(t => t.AssetId).ToDictionary(t => t.Key);
                foreach (var asset in assets)
                {
                    // An asset with no landlord rows has no key in the dictionary, so its
                    // Landlords keeps whatever value it already had.
                    if (assetDictionary.ContainsKey(asset.Id))
                    {
                        asset.Landlords = assetDictionary[asset.Id];
                    }
                }
            }

            return assets;
        }

        public async Task<IEnumerable<Asset>> FindByCriteria(int? brokerId, int[] markets, string assetName, string assetAddress,
                                                                  int pageNumber, int pageSize)
        {
            using (var ctx = CreateContext())
            using (ctx.CreateUnitOfWork())
            {
                // The main query and the landlord query share one context and one unit of work.
                var assets = await ctx.QueryAsync<Asset>(AssetQueries.AssetFindByCriteria,
                                                         new
                                                             {
                                                                 brokerId,
                                                                 markets,
                                                                 assetName,
                                                                 assetAddress,
                                                                 hasMarketFilter = (markets == null || markets.Length == 0 ? 0 : 1),
                                                                 skip = (pageNumber - 1) * pageSize,
                                                                 take = pageSize
                                                             });

                var assetIds = assets.Select(a => a.Id).ToList();

                // Uses the same AssetLandlord grouping as FindAsync, so assets that have no
                // landlord rows are left untouched.
                var result = await ctx.QueryAsync<AssetLandlord>(AssetQueries.GetAssetsLandlords, new {assetIds});
                var assetDictionary = result.GroupBy(t => t.AssetId).ToDictionary(t => t.Key);
                foreach (var asset in assets)
                {
                    if (assetDictionary.ContainsKey(asset.Id))
                    {
                        asset.Landlords = assetDictionary[asset.Id];
                    }
                }

                return assets;
            }
        }

        /// <summary>
        /// Works like FindByCriteria, but it adds asset-id and city filters and a sort order, and
        /// it returns AssetWithStats rows.
        /// </summary>
        public async Task<IEnumerable<AssetWithStats>> FindByCriteriaWithStats(int? brokerId, int[] markets, string assetName,
                                                                               string assetAddress, int[] assets, string[] cities,
                                                                               string sortField, int sortDirection,
                                                                               int pageNumber, int pageSize)
        {
            using (var ctx = CreateContext())
            using (ctx.CreateUnitOfWork())
            {
                var dbAssets = await ctx.QueryAsync<AssetWithStats>(AssetQueries.AssetFindByCriteriaWithStats,
                                                                    new
                                                                        {
                                                                            brokerId,
                                                                            markets,
                                                                            assetName,
                                                                            assetAddress,
                                                                            hasMarketFilter = (markets == null || markets.Length == 0 ? 0 : 1),
                                                                            hasCityFilter = (cities == null || cities.Length == 0 ? 0 : 1),
                                                                            hasAssetFilter = (assets == null || assets.Length == 0 ? 0 : 1),
                                                                            cities,
                                                                            assets,
                                                                            skip = (pageNumber - 1) * pageSize,
                                                                            take = pageSize,
                                                                            sortField,
                                                                            sortDirection
                                                                        });

                var assetIds = dbAssets.Select(a => a.Id).ToList();

                // The landlord lookup uses only the ids on the current page, because the main
                // query has already applied skip and take.
                var result = await ctx.QueryAsync<AssetLandlord>(AssetQueries.GetAssetsLandlords, new { assetIds });
                var assetDictionary = result.GroupBy(t => t.AssetId).ToDictionary(t => t.Key);
                foreach (var asset in dbAssets)
                {
                    if (assetDictionary.ContainsKey(asset.Id))
                    {
                        asset.Landlords = assetDictionary[asset.Id];
                    }
                }

                return dbAssets;
            }
        }

        /// <summary>
        /// Returns one string per row from the cities query; brokerId is passed as is, including
        /// null.
        /// </summary>
        public async Task<IEnumerable<string>> GetCities(int? brokerId)
        {
            using (var ctx = CreateContext())
            using (ctx.CreateUnitOfWork())
            {
                return await ctx.QueryAsync<string>(AssetQueries.GetCities, new { brokerId });
            }
        }

        /// <summary>
        /// Returns the first GlobalStats row for the filters given, with no landlord step; each
        /// array is paired with a 0/1 flag that follows the same null-or-empty rule as the listing
        /// methods.
        /// </summary>
        public async Task<GlobalStats> GetGlobalStatsAsync(int[] assetIds, string[] cities, int[] marketIds, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var sql = AssetQueries.AssetsGetGlobalStats;
                return await ctx.QueryFirstAsync<GlobalStats>(sql, new
                {
                    assetIds,
                    cities,
                    marketIds,
                    brokerId,
                    hasAssetIdsFilter = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                    hasCitiesFilter = cities == null || cities.Length == 0 ? 0 : 1,
                    hasMarketFilter = marketIds == null || marketIds.Length == 0 ? 0 : 1
                });
            }
        }

        /// <summary>
        /// Unlike the listing methods, this runs a single query and does not load landlords, so
        /// Landlords on the returned assets is not filled here.
        /// </summary>
        public async Task<IEnumerable<Asset>> GetFiltered(int[] assets, string[] cities, int[] markets, int[] assetStates, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var sql = AssetQueries.AssetFiltered;
                return await ctx.QueryAsync<Asset>(sql, new
                {
                    assets,
                    cities,
                    markets,
                    assetStates,
                    brokerId,
                    hasAssetIdsFilter = assets == null || assets.Length == 0 ? 0 : 1,
                    hasCitiesFilter = cities == null || cities.Length == 0 ? 0 : 1,
                    hasMarketFilter = markets == null || markets.Length == 0 ? 0 : 1,
                    hasAssetStateFilter = assetStates == null || assetStates.Length == 0 ? 0 : 1
                });
            }
        }
    }
}
