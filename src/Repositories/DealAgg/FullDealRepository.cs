/*
 * Loads deals with their related data through Dapper, using one multi-result query per call in
 * which the first result set holds the deal rows and the following sets hold the master contract,
 * dead-stage information, representatives, space types, markets and attachments, read in that
 * order. Client, lead user and deal type are built from flat columns on the deal row rather than
 * fetched separately. Options come from a second query on the same context, whose joined option,
 * object and space rows are folded into a tree through dictionaries keyed by Id. GetAsync returns
 * one deal or null, while GetByClientIdAsync returns every deal of a client and matches child rows
 * to deals in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.MarketAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class FullDealRepository : IFullDealRepository
    {
        /// <summary>
        /// The only state kept between calls; each method opens and disposes its own DbContext with
        /// this name.
        /// </summary>
        private readonly string _connectionStringName;

        public FullDealRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        /// <summary>
        /// Returns null when the first result set is empty, and in that case neither the remaining
        /// result sets nor the options are read.
        /// </summary>
        public async Task<FullDeal> GetAsync(int id, int? brokerId, int localeId)
        {
            FullDeal deal = null;
            string sql = $"{DealQueries.DealGetFull}{Environment.NewLine}";
            using (var ctx = new DbContext(_connectionStringName))
            {
                using (var multi = ctx.QueryMultiple(sql, new { Id = id, BrokerId = brokerId, LocaleId = localeId }))
                {
                    deal = await multi.ReadFirstOrDefaultAsync<FullDeal>();
                    if (deal != null)
                    {
                        // LeadUser stays null when LeadUserId is null, because reading .Value on
                        // an empty nullable would throw.
                        deal.Client = new Client { Id = deal.ClientId, Name = deal.ClientName, ShortName = deal.ClientShortName };
                        deal.LeadUser = deal.LeadUserId == null ? null : new User { Id = deal.LeadUserId.Value, DisplayName = deal.LeadUserDisplayName };
                        deal.DealType = new DealType { Id = deal.DealTypeId, Name = deal.DealTypeName };
                        // These reads must follow the order of the result sets in DealGetFull;
                        // reading them in another order would map columns onto the wrong types. A
                        // single-row read gives null when its set is empty.
                        deal.MasterContract = await multi.ReadFirstOrDefaultAsync<MasterContract>();
                        deal.DeadStageInformation = await multi.ReadFirstOrDefaultAsync<DealDeadStageInformation>();
                        // Buffered reads load every row into memory before the reader moves on to
                        // the next result set.
                        deal.Representatives = (await multi.ReadAsync<Representative>(true)).ToList();
                        deal.SpaceTypes = await multi.ReadAsync<SpaceType>(true);
                        deal.Markets = await multi.ReadAsync<Market>(true);
                        deal.Attachments = await multi.ReadAsync<DealAttachment>(true);

                        // The options query returns one row per option, object and space
                        // combination, so the same option and object repeat. For example, option 7
                        // with object 3 holding spaces 10 and 11 arrives as rows (7,3,10) and
                        // (7,3,11): the first row registers option 7 and object 3, and the second
                        // finds both in these dictionaries and only adds space 11.
                        Dictionary<int, DealOption> options = new Dictionary<int, DealOption>();
                        Dictionary<int, DealOptionObject> optionObjects = new Dictionary<int, DealOptionObject>();

                        // The value QueryAsync returns is discarded; the tree is built through the
                        // closure's side effects on deal.Options. By default Dapper splits each
                        // row into the three objects at the Id columns.
                        await ctx.QueryAsync<DealOption, DealOptionObject, DealOptionSpace, DealOption>(DealOptionQueries.DealOptionByDealId, (option, obj, space) =>
                        {
                            if (!options.ContainsKey(option.Id))
                            {
                                option.Objects = new List<DealOptionObject>();
                                options.Add(option.Id, option);

                                // Options stays null rather than empty when the query returns no
                                // rows.
                                if (deal.Options == null)
                                    deal.Options = new List<DealOption>();
                                deal.Options.Add(option);
                            }
                            // Switches to the registered instance so that later rows add to the
                            // object already held in deal.Options, not to the fresh copy Dapper
                            // created for this row.
                            option = options[option.Id];

                            // An option without objects keeps an empty Objects list.
                            if (obj == null)
                                return option;

                            // Object ids are tracked in one dictionary shared by all options of
                            // the deal.
                            if (!optionObjects.ContainsKey(obj.Id))
                            {
                                obj.Spaces = new List<DealOptionSpace>();
                                option.Objects.Add(obj);
                                optionObjects.Add(obj.Id, obj);
                            }
                            obj = optionObjects[obj.Id];

                            // A null space means the object has no spaces, so its Spaces list
                            // stays empty.
                            if (space != null)
                                obj.Spaces.Add(space);

                            return option;

                        }, new { Id = deal.Id });

                    }
                }
            }
            return deal;
        }

        public async Task<IEnumerable<FullDeal>> GetByClientIdAsync(int clientId, int localeId)
        {
            IEnumerable<FullDeal> deals = null;
            string sql = $"{DealQueries.DealGetFullByClientId}{Environment.NewLine}";
            using (var ctx = new DbContext(_connectionStringName))
            {
                using (var multi = ctx.QueryMultiple(sql, new { ClientId = clientId, LocaleId = localeId }))
                {
                    // Buffered, so Count() and the loop below walk the in-memory rows instead of
                    // re-reading the result set.
                    deals = await multi.ReadAsync<FullDeal>(true);
                    // With no deals the method returns the empty sequence, not null, and skips the
                    // remaining result sets and the options query.
                    if (deals.Count() > 0)
                    {
                        // The order must match the result sets of DealGetFullByClientId; the link
                        // rows such as DealRepresentative map each deal to entries in the shared
                        // lists.
                        var contracts = await multi.ReadAsync<MasterContract>(true);
                        var stageInfoList = await multi.ReadAsync<DealDeadStageInformation>(true);
                        var dealRepresentatives = await multi.ReadAsync<DealRepresentative>(true);
                        var representatives = await multi.ReadAsync<Representative>(true);
                        var dealSpaceTypes = await multi.ReadAsync<DealSpaceType>(true);
                        var spaceTypes = await multi.ReadAsync<SpaceType>(true);
                        var dealMarkets = await multi.ReadAsync<DealMarket>(true);
                        var markets = await multi.ReadAsync<Market>(true);
                        var attachments = await multi.ReadAsync<DealAttachment>(true);

                        foreach (var deal in deals)
                        {
                            deal.Client = new Client { Id = deal.ClientId, Name = deal.ClientName, ShortName = deal.ClientShortName };
                            deal.LeadUser = deal.LeadUserId == null ? null : new User { Id = deal.LeadUserId.Value, DisplayName = deal.LeadUserDisplayName };
                            deal.DealType = new DealType { Id = deal.DealTypeId, Name = deal.DealTypeName };
                            deal.MasterContract = contracts.Where(c => c.Id == deal.MasterContractId).FirstOrDefault();
                            deal.DeadStageInformation = stageInfoList.FirstOrDefault(t => t.DealId == deal.Id);
                            // Links (deal 5, representative 2) and (deal 5, representative 4) give
                            // deal 5 representatives 2 and 4. SpaceTypes and Markets stay deferred
                            // Where queries over the buffered lists and are filtered only when
                            // enumerated.
                            var representativeIds = dealRepresentatives.Where(r => r.DealId == deal.Id).Select(r => r.RepresentativeId);
                            deal.Representatives = representatives.Where(r => representativeIds.Contains(r.Id)).ToList();
                            var spaceTypeIds = dealSpaceTypes.Where(r => r.DealId == deal.Id).Select(r => r.SpaceTypeId);
                            deal.SpaceTypes = spaceTypes.Where(r => spaceTypeIds.Contains(r.Id));
                            var marketIds = dealMarkets.Where(r => r.DealId == deal.Id).Select(r => r.MarketId);
                            deal.Markets = markets.Where(r => marketIds.Contains(r.Id));
                            deal.Attachments = attachments.Where(a => a.DealId == deal.Id);
                        }

                        Dictionary<int, DealOption> options = new Dictionary<int, DealOption>();
                        Dictionary<int, DealOptionObject> optionObjects = new Dictionary<int, DealOptionObject>();

                        await ctx.QueryAsync<DealOption, DealOptionObject, DealOptionSpace, DealOption>(DealOptionQueries.DealOptionByClientId, (option, obj, space) =>
                        {
                            if (!options.ContainsKey(option.Id))
                            {
                                option.Objects = new List<DealOptionObject>();
                                options.Add(option.Id, option);

                                // First throws InvalidOperationException if an option's DealId is
                                // not among the loaded deals.
                                var deal = deals.First(t => t.Id == option.DealId);
                                if (deal.Options == null)
                                    deal.Options = new List<DealOption>();
                                deal.Options.Add(option);
                            }
                            // Later rows for the same option add to the instance already attached
                            // to its deal.
                            option = options[option.Id];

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
                                obj.Spaces.Add(space);

                            return option;

                        }, new { Id = clientId });
                    }

                }
            }
            return deals;
        }
    }
}
