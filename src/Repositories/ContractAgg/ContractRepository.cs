/*
 * Reads contract data for search, statistics and detail views by running SQL text from
 * ContractQueries and IndustryStatsQueries through a context created by RepositoryBase and mapping
 * the rows to domain types. Each method opens its own context in a using block, builds an
 * anonymous parameter object, awaits the query and returns inside that block, so no state is
 * shared between calls beyond the connection string name given to the constructor. Each optional
 * array filter is sent together with an integer flag that is 0 when the array is null or empty and
 * 1 otherwise. The search methods come in a paged and an unpaged form that take the same filters,
 * and the asset lookup has both an async and a blocking form.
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
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.FloorAgg;
using Melvanex.Domain.Aggregates.IndustryStatsAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Repositories.ContractAgg
{
    #region Contract Repository
    /// <summary>
    /// Contract is given for all four entity type arguments of RepositoryBase, with int as the last
    /// type argument.
    /// </summary>
    public class ContractRepository : RepositoryBase<Contract, Contract, Contract, Contract, int>, IContractRepository
    {
        #region Constructors
        /// <summary>
        /// Without an argument the base class is given the name "DefaultConnection"; callers can
        /// pass another connection string name.
        /// </summary>
        public ContractRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Paged master-contract search; pageNumber is 1-based, so pageNumber 3 with pageSize 20
        /// gives Offset (3 - 1) * 20 = 40, pageNumber 1 gives Offset 0, and pageNumber 0 would give
        /// a negative Offset.
        /// </summary>
        public async Task<IEnumerable<MasterContractSearchResult>> FindByCriteriaAsync(int[] assetIds, int? brokerId, int status,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? expirationFrom, DateTime? expirationTo,
            DateTime? startsFrom, DateTime? startsTo,
            string name,
            int[] towers, int[] spaceTypes, int[] industries, string[] cities, int[] marketIds,
            string sortField, int sortDirection,
            int pageNumber, int pageSize)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.MasterContractsSearchByCriteria;
                // Property names here are the parameter names the query text must use, so renaming
                // one means changing the SQL too; sortField and sortDirection go in as parameter
                // values rather than being spliced into the query string. For the flags, towers
                // null or new int[0] gives TowersCond 0, and towers { 5 } gives 1.
                var parameters = new
                {
                    AssetIds = assetIds,
                    BrokerId = brokerId,
                    PriceFrom = inPlacePriceFrom,
                    PriceTo = inPlacePriceTo,
                    ExpirationFrom = expirationFrom,
                    ExpirationTo = expirationTo,
                    StartsFrom = startsFrom,
                    StartsTo = startsTo,
                    Status = status,
                    Name = name,
                    Towers = towers,
                    SpaceTypes = spaceTypes,
                    Industries = industries,
                    SortField = sortField,
                    SortDirection = sortDirection,
                    Offset = (pageNumber - 1) * pageSize,
                    PageSize = pageSize,
                                  
                    TowersCond = towers == null || towers.Length == 0 ? 0 : 1,
                    SpaceTypesCond = spaceTypes == null || spaceTypes.Length == 0 ? 0 : 1,
                    IndustriesCond = industries == null || industries.Length == 0 ? 0 : 1,
                    CityCond = cities == null || cities.Length == 0 ? 0 : 1,
                    Cities = cities,
                    MarketsCond = marketIds == null || marketIds.Length == 0 ? 0 : 1,
                    AssetsCond = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                    MarketIds = marketIds
                };
                // Awaited inside the using block so the query finishes before the context is
                // disposed.
                IEnumerable<MasterContractSearchResult> items =
                    await context.QueryAsync<MasterContractSearchResult>(query, parameters);
                return items;
            }
        }

        /// <summary>
        /// Unpaged overload with the same filters; it sends no Offset or PageSize and uses a
        /// different query, so it returns every matching master contract.
        /// </summary>
        public async Task<IEnumerable<MasterContractSearchResult>> FindByCriteriaAsync(int[] assetIds, int? brokerId, int status,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? expirationFrom, DateTime? expirationTo,
            DateTime? startsFrom, DateTime? startsTo,
            string name,
            int[] towers, int[] spaceTypes, int[] industries, string[] cities, int[] marketIds,
            string sortField, int sortDirection)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.MasterContractsSearchByCriteriaWithoutPaging;
                // Same names as the paged overload minus Offset and PageSize; a filter added to
                // one overload has to be added to the other and to both queries to keep them in
                // step.
                var parameters = new
                {
                    AssetIds = assetIds,
                    BrokerId = brokerId,
                    PriceFrom = inPlacePriceFrom,
                    PriceTo = inPlacePriceTo,
                    ExpirationFrom = expirationFrom,
                    ExpirationTo = expirationTo,
                    StartsFrom = startsFrom,
                    StartsTo = startsTo,
                    Status = status,
                    Name = name,
                    Towers = towers,
                    SpaceTypes = spaceTypes,
                    Industries = industries,
                    SortField = sortField,
                    SortDirection = sortDirection,
                                  
                    TowersCond = towers == null || towers.Length == 0 ? 0 : 1,
                    SpaceTypesCond = spaceTypes == null || spaceTypes.Length == 0 ? 0 : 1,
                    IndustriesCond = industries == null || industries.Length == 0 ? 0 : 1,
                    CityCond = cities == null || cities.Length == 0 ? 0 : 1,
                    Cities = cities,
                    MarketsCond = marketIds == null || marketIds.Length == 0 ? 0 : 1,
                    AssetsCond = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                    MarketIds = marketIds
                };
                IEnumerable<MasterContractSearchResult> items =
                    await context.QueryAsync<MasterContractSearchResult>(query, parameters);
                return items;
            }
        }

        /// <summary>
        /// Each result row is split into five objects (space, asset object, floor, contract, asset)
        /// and joined back into one FullSpace graph by the mapping function below.
        /// </summary>
        public async Task<IEnumerable<FullSpace>> FindSpacesWithinContractByCriteriaAsync(int[] assetIds, int? brokerId,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo, int[] towers, int[] spaceTypes, int[] industries,
            int[] masterContractIds)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractsSearchSpacesWithinContract;

                // Compared with the master-contract search, this query takes no status, dates,
                // name, cities or markets, and masterContractIds is passed without a matching
                // flag.
                var items = await context.QueryAsync<FullSpace, AssetObject, Floor, Contract, Asset, FullSpace>(
                    query,
                    (space, assetObject, floor, contract, asset) =>
                    {
                        space.AssetObject = assetObject;
                        // The asset is hung off the asset object rather than off the space, so
                        // this line needs the asset object assigned on the line above.
                        space.AssetObject.Asset = asset;
                        space.Floor = floor;
                        space.Contract = contract;
                        return space;
                    },
                    new
                    {
                        AssetIds = assetIds,
                        BrokerId = brokerId,
                        PriceFrom = inPlacePriceFrom,
                        PriceTo = inPlacePriceTo,
                        Towers = towers,
                        SpaceTypes = spaceTypes,
                        Industries = industries,
                        MasterContractIds = masterContractIds,
                        TowersCond = towers == null || towers.Length == 0 ? 0 : 1,
                        SpaceTypesCond = spaceTypes == null || spaceTypes.Length == 0 ? 0 : 1,
                        IndustriesCond = industries == null || industries.Length == 0 ? 0 : 1,
                        AssetsCond = assetIds == null || assetIds.Length == 0 ? 0 : 1
                    });
                return items;
            }
        }

        /// <summary>
        /// Takes the first row of the query result as the statistics object; the filters match the
        /// master-contract search apart from cities, markets, sorting and paging.
        /// </summary>
        public async Task<ContractStats> GetContractStatsByCriteriaAsync(int[] assetIds, int? brokerId, int status,
            decimal? inPlacePriceFrom, decimal? inPlacePriceTo,
            DateTime? expirationFrom, DateTime? expirationTo,
            DateTime? startsFrom, DateTime? startsTo,
            string name,
            int[] towers, int[] spaceTypes, int[] industries)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractsGetStatsByCriteria;
                var parameters = new
                {
                    AssetIds = assetIds,
                    BrokerId = brokerId,
                    PriceFrom = inPlacePriceFrom,
                    PriceTo = inPlacePriceTo,
                    ExpirationFrom = expirationFrom,
                    ExpirationTo = expirationTo,
                    StartsFrom = startsFrom,
                    StartsTo = startsTo,
                    Status = status,
                    Name = name,
                    Towers = towers,
                    SpaceTypes = spaceTypes,
                    Industries = industries,

                    TowersCond = towers == null || towers.Length == 0 ? 0 : 1,
                    SpaceTypesCond = spaceTypes == null || spaceTypes.Length == 0 ? 0 : 1,
                    IndustriesCond = industries == null || industries.Length == 0 ? 0 : 1,
                    AssetsCond = assetIds == null || assetIds.Length == 0 ? 0 : 1,
                };
                ContractStats stats = await context.QueryFirstAsync<ContractStats>(query, parameters);
                return stats;
            }
        }

        /// <summary>
        /// Loads one contract by id, with localeId passed as LocaleId to the query.
        /// </summary>
        public async Task<ContractExt> GetFullContractById(int id, int localeId)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.FullContractById;
                var contract = await context.QueryFirstAsync<ContractExt>(query, new { Id = id, LocaleId = localeId });
                // The query returns the renewal strategy as two flat columns on ContractExt; this
                // builds the nested RenewalStrategy object from them so callers can use either
                // form.
                contract.RenewalStrategy = new RenewalStrategy { Id = contract.RenewalStrategyId, Name = contract.RenewalStrategyName };

                return contract;
            }
        }

        /// <summary>
        /// The parameter name is written in lower case here, as it is in the two lookups below,
        /// unlike the Id used elsewhere in this class.
        /// </summary>
        public async Task<IEnumerable<Contract>> GetContractsByAssetId(int assetId)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractsGetByAssetId;
                IEnumerable<Contract> contracts = await context.QueryAsync<Contract>(query, new { assetId = assetId });
                return contracts;
            }
        }

        public async Task<IEnumerable<Contract>> GetContractsBySpaceId(int spaceId)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractsGetBySpaceId;
                IEnumerable<Contract> contracts = await context.QueryAsync<Contract>(query, new { spaceId = spaceId });
                return contracts;
            }
        }

        public async Task<IEnumerable<Contract>> GetContractsByClientId(int clientId)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractsGetByClientId;
                IEnumerable<Contract> contracts = await context.QueryAsync<Contract>(query, new { clientId = clientId });
                return contracts;
            }
        }

        /// <summary>
        /// Async form of GetAssetIdByContractId; both run the same query and take the integer from
        /// its first row.
        /// </summary>
        public async Task<int> GetAssetIdByContractIdAsync(int id)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractGetAssetIdByContractId;
                int assetId = await context.QueryFirstAsync<int>(query, new { Id = id });
                return assetId;
            }
        }
        /// <summary>
        /// Builds per-industry area statistics and attaches to each industry the tenants that share
        /// its industry id.
        /// </summary>
        public async Task<IEnumerable<IndustryStatsItem>> GetIndustryStats(int? brokerId, int localeId, int[] assetIds, string[] cities, int[] marketIds)
        {
            using (IDbContext context = CreateContext())
            {
                // Both queries run while a unit of work from this context is open; it is disposed
                // before the context itself.
                using (context.CreateUnitOfWork())
                {
                    // The flags here are named CitiesCond, MarketCond and AssetCond, not CityCond,
                    // MarketsCond and AssetsCond as in the contract searches, so they must match
                    // the industry statistics queries.
                    var parameters = new { brokerId, localeId, assetIds, cities, marketIds ,
                                  CitiesCond = cities == null || cities.Length == 0 ? 0 : 1, MarketCond = marketIds == null || marketIds.Length == 0 ? 0 : 1, AssetCond = assetIds == null || assetIds.Length == 0 ? 0 : 1
                };
                    var items = await context.QueryAsync<IndustryStatsItem>(IndustryStatsQueries.IndustryAreaStats, parameters) ;
                    // Tenants are filtered by the same broker, assets, cities and markets, so
                    // each industry row gets the tenants of its own area figures.
                    var tenants = await context.QueryAsync<IndustryStatsTenant>(IndustryStatsQueries.IndustryTenantAreaStats, parameters) ;
                    // A null IndustryId is mapped to key 0 so it can be a dictionary key; for
                    // tenants with IndustryId 4, 4 and null this gives group 4 holding two tenants
                    // and group 0 holding one.
                    var tenantsDictionary = tenants.GroupBy(t => t.IndustryId == null ? 0 : t.IndustryId).ToDictionary(t => t.Key);
                    foreach (var industryStatsItem in items)
                    {
                        // Looks up the group with the same null-to-0 rule, so an industry row with
                        // a null id gets group 0; the dictionary indexer throws
                        // KeyNotFoundException if an industry row has no tenant with its id.
                        industryStatsItem.Tenants = tenantsDictionary[industryStatsItem.IndustryId == null ? 0 : industryStatsItem.IndustryId];
                    }
                    return items;
                }
            }
        }
        /// <summary>
        /// Blocking form of GetAssetIdByContractIdAsync for callers that cannot await.
        /// </summary>
        public int GetAssetIdByContractId(int id)
        {
            using (IDbContext context = CreateContext())
            {
                string query = ContractQueries.ContractGetAssetIdByContractId;
                int assetId = context.QueryFirst<int>(query, new { Id = id });
                return assetId;
            }
        }
        #endregion
    }

    #endregion
}
