/*
 * Reads rental spaces from SQL through Dapper multi-mapping and returns them as FullSpace graphs
 * with their floor, asset object, asset and current contract chain attached, plus aggregate
 * statistics for a filter set. Each method opens its own context from the base class, runs a named
 * query from SpaceQueries and builds the object graph in a per-row mapping callback. The two
 * search overloads then run a second query that loads every contract for the returned space ids
 * and attach them to each space as a grouped list. List-valued filters travel with a 0/1 flag so
 * the SQL can tell an absent filter from a supplied list. Apart from the connection string name
 * handed to the base class, no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.AssetObjectAgg;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.FloorAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAgg
{
    /// <summary>
    /// Repository for the FullSpace read model; the base class is closed over FullSpace for all
    /// four entity slots, with an int key.
    /// </summary>
    public class FullSpaceRepository : RepositoryBase<FullSpace, FullSpace, FullSpace, FullSpace, int>, IFullSpaceRepository
    {
        /// <summary>
        /// The connection string name defaults to "DefaultConnection" and is passed unchanged to
        /// the base, which uses it when CreateContext opens a connection.
        /// </summary>
        public FullSpaceRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }

        #region methods

        /// <summary>
        /// Paged search: returns one page of spaces matching the filters, sorted by sortField and
        /// sortDirection, each with its matched contract and its full contract list.
        /// </summary>
        public async Task<IEnumerable<FullSpace>> FindByCriteriaAsync(int[] assetIds, int? brokerId, int availability, int? status, int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo, decimal? inPlacePriceFrom, decimal? inPlacePriceTo, DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo, int[] towers, int[] spaceTypes, string[] cities, int[] marketIds, int localeId,
            string sortField, int sortDirection, int pageNumber, int pageSize)
        {
            // The context is disposed when the using block ends, so both queries below must run
            // inside it.
            using (var ctx = CreateContext())
            {
                // Each result row is split into seven objects at each column named Id, in the
                // order of the generic arguments, so the SELECT column order in
                // SpacesFindByCriteria must match FullSpace, Floor, AssetObject, MasterContract,
                // Contract, Asset, Client.
                var spaces = await ctx.QueryAsync<FullSpace, Floor, AssetObject, MasterContract, Contract, Asset, Client, FullSpace>(SpaceQueries.SpacesFindByCriteria,
                    (space, floor, assetObject, masterContract, contract, asset, client) =>
                    {
                        // The contract chain is linked only when both the contract and its master
                        // contract came back; otherwise space.Contract is not assigned here and
                        // the client object is not attached anywhere.
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                            space.Contract = contract;
                        }

                        // Floor, asset object and asset are assigned unconditionally, so they are
                        // null on the space when the joined columns are null.
                        space.Floor = floor;
                        space.AssetObject = assetObject;
                        space.Asset = asset;

                        return space;
                    },
                    new
                    {
                        AssetIds = assetIds,
                        BrokerId = brokerId,
                        AreaFrom = areaFrom,
                        AreaTo = areaTo,
                        AskingPriceFrom = askingPriceFrom,
                        AskingPriceTo = askingPriceTo,
                        InPlacePriceFrom = inPlacePriceFrom,
                        InPlacePriceTo = inPlacePriceTo,
                        ContractExpirationFrom = contractExpirationFrom,
                        ContractExpirationTo = contractExpirationTo,
                        FloorFrom = floorFrom,
                        FloorTo = floorTo,
                        Availability = availability,
                        Towers = towers,
                        SpaceTypes = spaceTypes,
                        StatusId = status,
                        SortField = sortField,
                        SortDirection = sortDirection,
                        StartingRow = (pageNumber - 1) * pageSize,
                        PageSize = pageSize,
                        IsFilterByTowers = (towers == null || towers.Length == 0) ? 0 : 1,
                        IsFilterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        IsFilterByCities = (cities == null || cities.Length == 0) ? 0 : 1,
                        IsFilterByMarkets = (marketIds == null || marketIds.Length == 0) ? 0 : 1,
                        IsFilterByAssets = (assetIds == null || assetIds.Length == 0) ? 0 : 1,
                        Cities = cities,
                        MarketIds = marketIds,
                        LocaleId = localeId
                        
                    }, "Id");

                


                // The ids of the page just read drive the second query, so contracts are fetched
                // for these spaces only and not for the whole filter set.
                var ids = spaces.Select(s => s.Id).ToList();

                

                // Loads every contract of the selected spaces with its master contract and client,
                // using the same null-guarded linking as the first query.
                var contracts = await ctx.QueryAsync<Contract, MasterContract, Client, Contract>(SpaceQueries.SpacesContracts,
                    (contract, masterContract, client) =>
                    {
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                        }

                        return contract;
                    },
                    new
                    {
                        Ids = ids
                    }, "Id");
                
                // Grouping by SpaceId before building the dictionary keeps keys unique even when a
                // space has several contracts; for example contracts for spaces 5, 5 and 9 give
                // keys 5 (two contracts) and 9 (one).
                var contractsDictionary = contracts.GroupBy(c => c.SpaceId).ToDictionary(t => t.Key);
               

                // Spaces with no contract rows get an empty sequence, not null, so callers can
                // enumerate Contracts without a null check.
                foreach (var space in spaces)
                {
                    space.Contracts = !contractsDictionary.ContainsKey(space.Id)
                        ? Enumerable.Empty<Contract>()
                        : contractsDictionary[space.Id].ToList();
                }
                return spaces;
             }
        }
        
        /// <summary>
        /// Unpaged search: same filters, mapping and contract loading as the paged overload, but
        /// runs SpacesFindByCriteriaWithoutPaging and sends no StartingRow or PageSize.
        /// </summary>
        public async Task<IEnumerable<FullSpace>> FindByCriteriaAsync(int[] assetIds, int? brokerId, int availability, int? status, int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo, decimal? inPlacePriceFrom, decimal? inPlacePriceTo, DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo, int[] towers, int[] spaceTypes, string[] cities, int[] marketIds, int localeId,
            string sortField, int sortDirection)
        {
            using (var ctx = CreateContext())
            {
                // Column order must match the same seven types as the paged query, split on each
                // Id column.
                var spaces = await ctx.QueryAsync<FullSpace, Floor, AssetObject, MasterContract, Contract, Asset, Client, FullSpace>(SpaceQueries.SpacesFindByCriteriaWithoutPaging,
                    (space, floor, assetObject, masterContract, contract, asset, client) =>
                    {
                        // As in the paged search, the contract chain is attached only when both
                        // contract and master contract are present.
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                            space.Contract = contract;
                        }

                        space.Floor = floor;
                        space.AssetObject = assetObject;
                        space.Asset = asset;

                        return space;
                    },
                    new
                    {
                        AssetIds = assetIds,
                        BrokerId = brokerId,
                        AreaFrom = areaFrom,
                        AreaTo = areaTo,
                        AskingPriceFrom = askingPriceFrom,
                        AskingPriceTo = askingPriceTo,
                        InPlacePriceFrom = inPlacePriceFrom,
                        InPlacePriceTo = inPlacePriceTo,
                        ContractExpirationFrom = contractExpirationFrom,
                        ContractExpirationTo = contractExpirationTo,
                        FloorFrom = floorFrom,
                        FloorTo = floorTo,
                        Availability = availability,
                        Towers = towers,
                        SpaceTypes = spaceTypes,
                        StatusId = status,
                        SortField = sortField,
                        SortDirection = sortDirection,
                        IsFilterByTowers = (towers == null || towers.Length == 0)? 0 : 1,
                        IsFilterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        LocaleId = localeId,
                        IsFilterByCities = (cities == null || cities.Length == 0) ? 0 : 1,
                        IsFilterByMarkets = (marketIds == null || marketIds.Length == 0) ? 0 : 1,
                        IsFilterByAssets = (assetIds == null || assetIds.Length == 0) ? 0 : 1,
                        Cities = cities,
                        MarketIds = marketIds

                    }, "Id");




                // Collects every returned space id, so the contract query below covers the entire
                // unpaged result.
                var ids = spaces.Select(s => s.Id).ToList();



                // Second round trip for all contracts of those spaces, with the same null-guarded
                // master contract and client linking.
                var contracts = await ctx.QueryAsync<Contract, MasterContract, Client, Contract>(SpaceQueries.SpacesContracts,
                    (contract, masterContract, client) =>
                    {
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                        }

                        return contract;
                    },
                    new
                    {
                        Ids = ids
                    }, "Id");

                // Grouped by SpaceId so each space maps to exactly one dictionary entry regardless
                // of how many contracts it has.
                var contractsDictionary = contracts.GroupBy(c => c.SpaceId).ToDictionary(t => t.Key);


                // Spaces without a dictionary entry get an empty sequence rather than null.
                foreach (var space in spaces)
                {
                    space.Contracts = !contractsDictionary.ContainsKey(space.Id)
                        ? Enumerable.Empty<Contract>()
                        : contractsDictionary[space.Id].ToList();
                }
                return spaces;
            }
        }

        /// <summary>
        /// Returns aggregate statistics for a filter set; unlike the searches it takes no status,
        /// city, market or locale filter and does no sorting or paging.
        /// </summary>
        public async Task<SpaceStats> GetSpaceStatsByCriteriaAsync(int[] assetIds, int? brokerId, int availability, int? areaFrom, int? areaTo,
            decimal? askingPriceFrom, decimal? askingPriceTo, decimal? inPlacePriceFrom, decimal? inPlacePriceTo, DateTime? contractExpirationFrom, DateTime? contractExpirationTo,
            int? floorFrom, int? floorTo, int[] towers, int[] spaceTypes)
        {
            using (var ctx = CreateContext())
            {
                // QueryFirstAsync takes the first row and throws if SpacesGetStats returns no row,
                // so the query is expected to always yield one aggregate row.
                var spaceStats = await ctx.QueryFirstAsync<SpaceStats>(SpaceQueries.SpacesGetStats,
                    new
                    {
                        AssetIds = assetIds, 
                        BrokerId = brokerId, 
                        Availability = availability,
                        AreaFrom = areaFrom, 
                        AreaTo = areaTo, 
                        AskingPriceFrom = askingPriceFrom, 
                        AskingPriceTo = askingPriceTo,
                        InPlacePriceFrom = inPlacePriceFrom, 
                        InPlacePriceTo = inPlacePriceTo, 
                        ContractExpirationFrom = contractExpirationFrom, 
                        ContractExpirationTo = contractExpirationTo,
                        FloorFrom = floorFrom, 
                        FloorTo = floorTo, 
                        Towers = towers, 
                        SpaceTypes = spaceTypes, 
                        IsFilterByTowers = (towers == null || towers.Length == 0) ? 0 : 1,
                        IsFilterBySpaceTypes = (spaceTypes == null || spaceTypes.Length == 0) ? 0 : 1,
                        IsFilterByAssets = (assetIds == null || assetIds.Length == 0) ? 0 : 1,
                    });

                // Only the single mapped SpaceStats row is returned; no contract lookup happens
                // here.
                return spaceStats;
            }
        }

        /// <summary>
        /// Loads one space by id and asset id with localized data; returns null when no row
        /// matches.
        /// </summary>
        public async Task<FullSpace> GetFullByKeys(int id, int assetId, int localeId)
        {
            using (var ctx = CreateContext())
            {
                // Six-way split without an Asset slot, so space.Asset is left unset by this
                // method.
                var spaces = await ctx.QueryAsync<FullSpace, Floor, AssetObject, MasterContract, Contract, Client, FullSpace>(SpaceQueries.SpacesGetFull,
                    (space, floor, assetObject, masterContract, contract, client) =>
                    {
                        // The contract chain is linked only when both contract and master contract
                        // exist in the row.
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                            space.Contract = contract;
                        }

                        space.Floor = floor;
                        space.AssetObject = assetObject;
                        return space;
                    }, 
                    new  
                    { 
                        AssetId = assetId, 
                        Id = id,
                        LocaleId = localeId
                    });

                // Only the first row is used; any further rows from the join are discarded.
                var fullSpace = spaces.FirstOrDefault();
                // The contract query runs only for a found space, so a miss costs a single round
                // trip.
                if (fullSpace != null)
                {
                    // Reuses SpacesContracts with a one-element id array, so the Ids parameter has
                    // the same list shape as in the searches.
                    var contracts = await ctx.QueryAsync<Contract, MasterContract, Client, Contract>(SpaceQueries.SpacesContracts,
                    (contract, masterContract, client) =>
                    {
                        if (contract != null && masterContract != null)
                        {
                            masterContract.Client = client;
                            contract.MasterContract = masterContract;
                        }

                        return contract;
                    },
                    new
                    {
                        Ids = new[]{id}
                    } );

                    // Contracts are assigned as returned by Dapper instead of being grouped, since
                    // every row belongs to this one space.
                    fullSpace.Contracts = contracts;
                }
                return fullSpace;
            }
        }

        /// <summary>
        /// Loads full spaces for a set of ids; the Contracts collection is not filled here, only
        /// the single contract carried on each row.
        /// </summary>
        public async Task<IEnumerable<FullSpace>> GetFullByIds(int[] spaceIds)
        {
            using (var ctx = CreateContext())
            {
                // The split order here places Client before Asset, unlike the search queries, so
                // SpacesGetFullByIds must select columns in this order.
                var spaces = await ctx.QueryAsync<FullSpace, Floor, AssetObject, MasterContract, Contract, Client, Asset, FullSpace>(SpaceQueries.SpacesGetFullByIds,
                   (space, floor, assetObject, masterContract, contract, client, asset) =>
                   {
                       // Client is attached through the master contract only when both contract
                       // and master contract are present.
                       if (contract != null && masterContract != null)
                       {
                           masterContract.Client = client;
                           contract.MasterContract = masterContract;
                           space.Contract = contract;
                       }

                       space.Floor = floor;
                       space.AssetObject = assetObject;
                       space.Asset = asset;
                       
                       return space;
                   }, 
                   new
                   {
                       SpaceIds = spaceIds, 
                       IsFilterBySpaceIds = spaceIds != null && spaceIds.Any() ? 1 : 0
                   });
                // IsFilterBySpaceIds is 0 for a null or empty id array, letting the SQL decide how
                // to treat a missing id filter.
                return spaces;
            }
        }

        #endregion
    }
}
