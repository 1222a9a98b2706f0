/*
 * Reads deals and deal-related data for search, statistics and lookups. FindByCriteria is the
 * involved path: on one context inside a ReadCommitted unit of work it runs a create statement and
 * a filtered, paged fill statement, then three reads that load the deals with their related
 * records, their options with objects and spaces, and their representatives, attaching the last
 * two to deals in the first list by deal Id. The other methods each run a single query and return
 * its mapped result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.JournalAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealRepository : RepositoryBase<Deal, Deal, Deal, Deal, int>, IDealRepository
    {
        public DealRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }

        /// <summary>
        /// Each array filter is sent with a Has flag that is 0 when the array is null or empty and
        /// 1 otherwise; brokerId, areaFrom, areaTo, sortField, sortDirection, localeId and isDead
        /// go through as given, and pageNumber counts from 1.
        /// </summary>
        public async Task<IEnumerable<Deal>> FindByCriteria(
            int? brokerId, int[] stages, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo,
            int[] assetIds, string[] cities, int[] marketIds, int[] leadUserIds, int[] dealTypes,
            string sortField, int sortDirection, int pageNumber, int pageSize, int localeId, bool isDead)
        {
            using (var ctx = CreateContext())
            {
                // All statements below share this context and unit of work; the later queries are
                // named after the temp table the first two create and fill, so they stay on this
                // context and in this order.
                using (ctx.CreateUnitOfWork(IsolationLevel.ReadCommitted))
                {
                    // Runs before the fill statement and the three reads that follow.
                    await ctx.ExecuteAsync(DealQueries.DealFindByCriteriaCreateTempTable);
                    // Offset = (pageNumber - 1) * pageSize, so page 3 of size 20 gives Offset 40
                    // and page 1 gives 0. Each Has flag is 0 for a null or empty array, e.g.
                    // stages null or new int[0] gives HasStages 0, and 1 otherwise; the Length
                    // checks and the Any() checks give the same flag.
                    await ctx.ExecuteAsync(DealQueries.DealFindByCriteriaSelectTempTable, new
                    {
                        BrokerId = brokerId,
                        SpaceTypes = spaceTypes,
                        Industries = industries,
                        Stages = stages,
                        AreaFrom = areaFrom,
                        AreaTo = areaTo,
                        SortField = sortField,
                        SortDirection = sortDirection,
                        Offset = (pageNumber - 1) * pageSize,
                        PageSize = pageSize,
                        HasStages = (stages == null || stages.Length == 0) ? 0 : 1,
                        HasSpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        HasIndustries = (industries == null || industries.Length == 0) ? 0 : 1,
                        AssetIds = assetIds,
                        HasAssetIds = (assetIds == null || !assetIds.Any()) ? 0 : 1,
                        LocaleId = localeId,
                        isDead = isDead,
                        HasCities = (cities == null || !cities.Any()) ? 0 : 1,
                        Cities = cities,
                        HasMarketIds = (marketIds == null || !marketIds.Any()) ? 0 : 1,
                        HasLeadUserIds = (leadUserIds == null || !leadUserIds.Any()) ? 0 : 1,
                        LeadUserIds = leadUserIds,
                        MarketIds = marketIds,
                        HasDealTypes = (dealTypes == null || !dealTypes.Any()) ? 0 : 1,
                        DealTypes = dealTypes
                    });
                    var sql = DealQueries.DealFindByCriteriaFromTemp;
                    // Each row yields one deal with its client, lead user, dead-stage information,
                    // master contract, last comment and last change set from that row; ToList
                    // fixes the list so the option and representative callbacks can look deals up
                    // by Id.
                    var result = (await ctx.QueryAsync<Deal, Client, User, DealDeadStageInformation, MasterContract, DealCommentSearchItem, ChangeSearchItem, Deal>(sql,
                        (deal, client, user, stageInfo, contract, comment, change) =>
                        {
                            deal.Client = client;
                            deal.LeadUser = user;
                            deal.DeadStageInformation = stageInfo;
                            deal.MasterContract = contract;
                            deal.LastChange = change;
                            deal.LastComment = comment;
                            return deal;
                        })).ToList();

                    // Same two-dictionary assembly as DealOptionRepository, keyed by option Id and
                    // object Id.
                    var options = new Dictionary<int, DealOption>();
                    var optionObjects = new Dictionary<int, DealOptionObject>();
                    await
                        ctx.QueryAsync<DealOption, DealOptionObject, DealOptionSpace, DealOption>(
                            DealQueries.DealFindByCriteriaOptionsFromTemp,
                            (option, obj, space) =>
                            {
                                if (!options.ContainsKey(option.Id))
                                {
                                    option.Objects = new List<DealOptionObject>();
                                    options.Add(option.Id, option);
                                    
                                    // The first time an option Id appears it is attached to its
                                    // deal; Single throws if no deal in result, or more than one,
                                    // has that DealId. Deals with no option rows keep Options as
                                    // this method found them.
                                    var deal = result.Single(d => d.Id == option.DealId);
                                    if (deal.Options == null)
                                        deal.Options = new List<DealOption>();
                                    deal.Options.Add(option);
                                }

                                // Rebinds to the stored instance so later rows for this option add
                                // to the list already attached to the deal.
                                option = options[option.Id];

                                // An option without objects still comes with an empty Objects
                                // list, as in DealOptionRepository.
                                if (obj == null)
                                    return option;

                                if (!optionObjects.ContainsKey(obj.Id))
                                {
                                    obj.Spaces = new List<DealOptionSpace>();
                                    option.Objects.Add(obj);
                                    optionObjects.Add(obj.Id, obj);
                                }
                                obj = optionObjects[obj.Id];

                                if (space != null)
                                {
                                    obj.Spaces.Add(space);
                                }

                                return option;
                            });

                    // Each row pairs a DealRepresentative link with the Representative it points
                    // to.
                    await
                        ctx.QueryAsync<DealRepresentative, Representative, DealRepresentative>(
                            DealQueries.DealFindByCriteriaRepresentativesFromTemp,
                            (dealrepresentative, representative) =>
                            {
                                // The link's DealId picks the deal and only the Representative is
                                // added to it; Single throws when that DealId matches no deal in
                                // result.
                                result.Single(d => d.Id == dealrepresentative.DealId).Representatives.Add(representative);
                                return dealrepresentative;
                            });

                    // Deals keep the order the main query returned them in, with options and
                    // representatives attached.
                    return result;
                }
            }
        }

        /// <summary>
        /// Counts over deals that match the given filters. HasSpaceTypes, HasIndustries and
        /// HasAssetIds mark whether spaceTypes, industries and assetIds hold any values.
        /// </summary>
        public async Task<DealStats> GetStats(int? brokerId, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.DealGetStats;
                // Only the first row is mapped to DealStats; brokerId and the area bounds go
                // through as given, null included.
                return
                    await
                        ctx.QueryFirstAsync<DealStats>(sql,
                            new
                            {
                                BrokerId = brokerId,
                                SpaceTypes = spaceTypes,
                                Industries = industries,
                                AreaFrom = areaFrom,
                                AreaTo = areaTo,
                                HasSpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                                HasIndustries = (industries == null || industries.Length == 0) ? 0 : 1,
                                HasAssetIds = (assetIds == null || assetIds.Length == 0) ? 0 : 1,
                                AssetIds = assetIds
                            });
            }
        }

        /// <summary>
        /// Binds the deal Id array as the Deals parameter and returns the DealSpaceType rows the
        /// query yields.
        /// </summary>
        public async Task<IEnumerable<DealSpaceType>> GetSpaceTypesByDealIds(int[] deals)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.GetSpaceTypesWithinDeals;
                return
                    await
                        ctx.QueryAsync<DealSpaceType>(sql, new { Deals = deals });
            }
        }

        /// <summary>
        /// dealIds is bound as Ids; brokerId may be null.
        /// </summary>
        public async Task<IEnumerable<DealsViewingStatsAssetObjectItem>> GetAssetObjectsWithinDeals(int? brokerId, int[] dealIds)
        {
            using (var ctx = CreateContext())
            {
                return 
                    await
                        ctx.QueryAsync<DealsViewingStatsAssetObjectItem>(DealQueries.GetAssetObjectItemsWithinDeals, 
                        new
                        {
                            BrokerId = brokerId,
                            Ids = dealIds
                        });
            }
        }

        /// <summary>
        /// Sends a 0/1 Has flag beside each of cities, marketIds and assetIds, 0 when the array is
        /// null or empty.
        /// </summary>
        public async Task<IEnumerable<Deal>> GetDealsInViewingStageStats(int[] marketIds, string[] cities, int[] assetIds, int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.GetDealsInViewingStage;
                return
                    await
                        ctx.QueryAsync<Deal>(sql, new
                        {
                            BrokerId = brokerId,
                            HasCities = (cities == null || !cities.Any()) ? 0 : 1,
                            Cities = cities,
                            HasMarketIds = (marketIds == null || !marketIds.Any()) ? 0 : 1,
                            MarketIds = marketIds,
                            HasAssetIds = (assetIds == null || !assetIds.Any()) ? 0 : 1,
                            AssetIds = assetIds
                        });
            }
        }

        /// <summary>
        /// Lead users of deals for the given brokerId, which may be null.
        /// </summary>
        public async Task<IEnumerable<User>> GetDealLeadUsers(int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.GetDealLeadUsers;
                return
                    await
                        ctx.QueryAsync<User>(sql, new { BrokerId = brokerId });
            }
        }

        /// <summary>
        /// Synchronous, unlike the other lookups here; the sequence from Query is returned from
        /// inside the using block.
        /// </summary>
        public IEnumerable<int> GetDealIdsByAssetId(int? brokerId, int assetId)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.GetDealIdsByAssetId;
                return
                    ctx.Query<int>(sql, new { BrokerId = brokerId, AssetId = assetId });
            }
        }

        /// <summary>
        /// assetId is sent beside spaceId, so both are parameters of the query.
        /// </summary>
        public async Task<IEnumerable<int>> GetDealIdsBySpaceId(int? brokerId, int assetId, int spaceId)
        {
            using (var ctx = CreateContext())
            {
                var sql = DealQueries.GetDealIdsBySpaceId;
                return
                    await
                        ctx.QueryAsync<int>(sql, new { BrokerId = brokerId, AssetId = assetId, SpaceId = spaceId });
            }
        }
    }
}
