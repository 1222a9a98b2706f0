/*
 * Reads aggregate deal figures: area per deal stage, top deals with their representatives, recent
 * deals with their modifications, and activity statistics, each optionally narrowed to one broker.
 * Each method opens its own DbContext from the stored connection string name and disposes it
 * before returning, so calls share no state but that name. GetTopDeals is the multi-step path: it
 * creates, fills and reads a temporary table, all inside one context and unit of work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.JournalAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealStatsRepository
        : IDealStatsRepository
    {
        private readonly string _connectionStringName;
        public DealStatsRepository(
            string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        /// <summary>
        /// A null or empty filter array gives a 0 flag; a non-empty one gives 1. For example,
        /// assetIds = new int[0] and assetIds = null both send HasAssetIds = 0.
        /// </summary>
        public async Task<DealsStagesStats> GetDealStagesStats(int[] assetIds,
            int[] marketIds, string[] cities, int? brokerId)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                var statsList = await context.QueryAsync<DealsStageStats>(
                    DealQueries.GetDealStagesStats, new
                    {
                        BrokerId = brokerId,
                        AssetIds = assetIds,
                        MarketIds = marketIds,
                        CityNames = cities,
                        HasAssetIds = assetIds != null && assetIds.Any() ? 1 : 0,
                        HasMarketIds = marketIds != null && marketIds.Any() ? 1 : 0,
                        HasCities = cities != null && cities.Any() ? 1 : 0,
                    });

                // Rows are keyed by their Id cast to DealStages. Duplicate ids make ToDictionary
                // throw, and any of the five stages missing from the result makes the indexer
                // below throw KeyNotFoundException.
                Dictionary<DealStages, DealsStageStats> lookup = statsList.ToDictionary(elem => (DealStages)elem.Id);

                // Only Area is copied into new objects, so any other field the query fills on
                // DealsStageStats is dropped.
                return new DealsStagesStats
                {
                    Inquiry = new DealsStageStats
                    {
                        Area = lookup[DealStages.Inquiry].Area
                    },
                    Viewing = new DealsStageStats
                    {
                        Area = lookup[DealStages.Viewing].Area
                    },
                    Negotiating = new DealsStageStats
                    {
                        Area = lookup[DealStages.Negotiating].Area
                    },
                    UnderOffer = new DealsStageStats
                    {
                        Area = lookup[DealStages.UnderOffer].Area
                    },
                    Executed = new DealsStageStats
                    {
                        Area = lookup[DealStages.Executed].Area
                    },
                };
            }
        }

        /// <summary>
        /// The stage list is sent as its int values; each statement below runs on the same context,
        /// so later ones can see the temporary table the first creates.
        /// </summary>
        public async Task<IEnumerable<Deal>> GetTopDeals(IList<DealStages> dealStages, int? brokerId, int localeId)
        {
            using (var ctx = new DbContext(_connectionStringName))
            using (ctx.CreateUnitOfWork(IsolationLevel.ReadCommitted))
            {
               // The table must exist before the fill and the two selects, which is why these
               // awaits run strictly in this order.
               await ctx.ExecuteAsync(DealQueries.DealTopsByStageCreateTempTable);
               
                await ctx.ExecuteAsync(DealQueries.DealTopsByStageFillTempTable, new
                    {
                        BrokerId = brokerId,
                        LocaleId = localeId,
                        Stages = dealStages.Cast<int>().ToArray()
                });

                // Deals are materialised into a list first so the representative rows below can be
                // attached to them.
                List<Deal> result = (await ctx.QueryAsync<Deal>(DealQueries.DealTopsByStageSelectFromTempTable))
                    .ToList();

                // Each row is split where the Id column begins into a DealRepresentative and a
                // Representative; the callback adds the representative to its deal, and the
                // collection this call returns is ignored.
                await ctx.QueryAsync<DealRepresentative, Representative, DealRepresentative>(
                    DealQueries.DealTopsByStageSelectContactsFromTempTable, (dealrepresentative, representative) =>
                    {
                        // Single throws if a row's DealId matches no deal in result, or more than
                        // one.
                        result.Single(d => d.Id == dealrepresentative.DealId).Representatives.Add(representative);

                        return dealrepresentative;
                    }, splitOn: "Id");
                
                return result;
            }
        }

        /// <summary>
        /// Rows are grouped by CorrelationId into lookup, which is what gets returned.
        /// </summary>
        public async Task<IEnumerable<RecentDeal>> GetRecentDeals(int? brokerId)
        {
            Dictionary<Guid, RecentDeal> 
                lookup = new Dictionary<Guid, RecentDeal>();
            using (var context = new DbContext(_connectionStringName))
            {
                await context.QueryAsync<RecentDeal, Modification, RecentDeal>(
                   DealQueries.GetRecentDeals,
                   (recentDeal, modification) =>
                   {
                       RecentDeal result;
                       // The first row for a CorrelationId supplies the RecentDeal; later rows
                       // only add modifications. Three rows sharing one CorrelationId, two of them
                       // with a modification, give one RecentDeal holding two modifications.
                       if (!lookup.TryGetValue(recentDeal.CorrelationId, out result))
                           lookup.Add(recentDeal.CorrelationId,
                               result = recentDeal);

                       // A null modification is skipped, so a deal with no modifications still
                       // appears, with an empty list.
                       if (modification != null)
                           result.Modifications.Add(modification);

                       return recentDeal;
                   }, new
                   {
                       BrokerId = brokerId
                   }, splitOn: "ModificationId");
                return lookup.Values;
            }
        }

        /// <summary>
        /// Returns the query's rows as they come, filtered by the optional broker id.
        /// </summary>
        public async Task<IEnumerable<DealActivitiesStatsItem>> GetActivitiesStats(int? brokerId)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                return await context.QueryAsync<DealActivitiesStatsItem>(
                    DealQueries.GetActivitiesStats,
                    new
                    {
                        BrokerId = brokerId
                    });
            }
        }
    }
}
