/*
 * Builds the deal list for export. One filtered, sorted query loads the deals, then three queries
 * fetch markets, representatives and localized space types for all returned ids at once, and each
 * result is attached to its deal by id. Unlike the other repositories here, it does not derive
 * from RepositoryBase; it keeps only a connection string name and opens a fresh DbContext per
 * call.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.ExportData;
using Melvanex.Domain.Aggregates.MarketAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.DataAccess.Repositories.ExportDataAgg
{
    public class ExportDataRepository : IExportDataRepository
    {
        private readonly string _connectionStringName;

        public ExportDataRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        public async Task<IEnumerable<ExportDealItem>> GetDeals(int? brokerId, int[] stages, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds, string sortField, int sortDirection, int localeId, int[] marketIds, string[] cities, bool isDead)
        {
            using (var ctx = CreateContext())
            using (ctx.CreateUnitOfWork(IsolationLevel.ReadCommitted))
            {
                // Each use...Filter flag is 1 only when its list has items, so stages = [2, 5]
                // gives useStageFilter 1, while both null and an empty array give 0; sortField and
                // sortDirection are passed unchanged.
                var deals = await ctx.QueryAsync<ExportDealItem>(ExportDataQueries.GetDeals, new
                {
                    BrokerId = brokerId,
                    spaceTypes = spaceTypes,
                    industries = industries,
                    stages = stages,
                    areaFrom = areaFrom,
                    areaTo = areaTo,
                    sortField,
                    sortDirection,
                    useStageFilter = (stages == null || stages.Length == 0) ? 0 : 1,
                    useSpaceTypeFilter = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                    useIndustryFilter = (industries == null || industries.Length == 0) ? 0 : 1,
                    assetIds = assetIds,
                    useAssetFilter = (assetIds == null || !assetIds.Any()) ? 0 : 1,
                    localeId,
                    useCityFilter = (cities == null || !cities.Any()) ? 0 : 1,
                    isDead,
                    useMarketFilter = (marketIds == null || !marketIds.Any()) ? 0 : 1,
                    cities,
                    marketIds,
                });

                // The ids as an array, which the three child queries below read within one
                // context and unit of work.
                var dealIds = deals.Select(t => t.Id).ToArray();
                // splitOn names the Id column at which Dapper starts reading the Market part of
                // each row; grouping by DealId gives a dictionary from deal id to its markets,
                // with no key for deals without markets.
                var markets = (await ctx.QueryAsync<DealFullMarket, Market, DealFullMarket>(
                    DealQueries.GetFullMarketsWithinDeals,
                    (dealMarket, market) =>
                    {
                        dealMarket.Market = market;
                        return dealMarket;
                    },
                    new { dealIds },
                    nameof(DealFullMarket.Id))).GroupBy(t => t.DealId).ToDictionary(t => t.Key);

                // Same shape as the market query: the second part of each row becomes Details, and
                // the rows are grouped by deal id.
                var representatives = (await ctx.QueryAsync<DealFullRepresentative, Representative, DealFullRepresentative>(
                    DealQueries.GetFullRepresentativesWithinDeals,
                    (dealRp, rp) =>
                    {
                        dealRp.Details = rp;
                        return dealRp;
                    },
                    new { dealIds },
                    nameof(DealRepresentative.Id))).GroupBy(t => t.DealId).ToDictionary(t => t.Key);

                // Space types map to a single type and also receive localeId, then are grouped by
                // DealId like the two lookups above.
                var spaceTypesDictionary = (await ctx.QueryAsync<DealSpaceTypeLocalized>(
                    DealQueries.GetSpaceTypesLocalizedWithinDeals,
                    new { dealIds, localeId })).GroupBy(t => t.DealId).ToDictionary(t => t.Key);
                    

                // A deal absent from a dictionary keeps its property as the deal query left it,
                // and each assigned value is the IGrouping itself.
                foreach (var item in deals)
                {
                    if (markets.ContainsKey(item.Id))
                    {
                        item.Markets = markets[item.Id];
                    }
                    if (representatives.ContainsKey(item.Id))
                    {
                        item.Representatives = representatives[item.Id];
                    }
                    if (spaceTypesDictionary.ContainsKey(item.Id))
                    {
                        item.SpaceTypes = spaceTypesDictionary[item.Id];
                    }
                }

                return deals;
            }
        }

        /// <summary>
        /// Each call returns a new context that the caller must dispose, as GetDeals does with
        /// using.
        /// </summary>
        public IDbContext CreateContext()
        {
            return new DbContext(_connectionStringName);
        }

        public void Dispose()
        {
            // Do nothing
        }
    }
}
