/*
 * Declares the contract repository contract on the generic int-keyed bases for Contract. Its
 * searches share a long filter set: asset ids, broker, status, in-place price range, expiration
 * and start date ranges, name, towers, space types and industries. The two FindByCriteriaAsync
 * overloads differ only in paging. The stats query drops the city, market, sort and paging
 * parameters. The space query takes master contract ids so it can be run against an earlier
 * search's results. The asset-id lookup comes in both async and sync forms.
 */
using System;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ContractAgg;
using Melvanex.Domain.Aggregates.IndustryStatsAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.ContractAgg
{
    public interface IContractRepository : IRepository, IReadonlyRepository<Contract, int>, ICreateRepository<Contract, int>, IDeleteRepository<Contract, int>, IUpdateRepository<Contract, int>
    {
        /// <summary>
        /// The paged overload. pageNumber and pageSize are the last two parameters, and every
        /// filter before them matches the unpaged overload in the same order.
        /// </summary>
        Task<IEnumerable<MasterContractSearchResult>> FindByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int status,
            decimal? inPlacePriceFrom, 
            decimal? inPlacePriceTo,
            DateTime? expirationFrom,
            DateTime? expirationTo,
            DateTime? startsFrom,
            DateTime? startsTo,
            string name, 
            int[] towers, 
            int[] spaceTypes,
            int[] industries, 
            string[] cities, 
            int[] marketIds, 
            string sortField, 
            int sortDirection, 
            int pageNumber, 
            int pageSize);
        /// <summary>
        /// Takes the same filters and sort as the paged overload but has no paging parameters, so
        /// the number of rows it returns is not limited by this signature.
        /// </summary>
        Task<IEnumerable<MasterContractSearchResult>> FindByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int status,
            decimal? inPlacePriceFrom,
            decimal? inPlacePriceTo,
            DateTime? expirationFrom,
            DateTime? expirationTo,
            DateTime? startsFrom,
            DateTime? startsTo,
            string name,
            int[] towers,
            int[] spaceTypes,
            int[] industries,
            string[] cities,
            int[] marketIds,
            string sortField,
            int sortDirection);

        /// <summary>
        /// Its parameter list stops at industries, so it takes no cities, market ids, sort or
        /// paging. City or market filters used in a search therefore have no counterpart here.
        /// </summary>
        Task<ContractStats> GetContractStatsByCriteriaAsync(
            int[] assetIds,
            int? brokerId,
            int status,
            decimal? inPlacePriceFrom,
            decimal? inPlacePriceTo,
            DateTime? expirationFrom,
            DateTime? expirationTo,
            DateTime? startsFrom,
            DateTime? startsTo,
            string name,
            int[] towers,
            int[] spaceTypes,
            int[] industries);

        /// <summary>
        /// Unlike the searches, it takes no status, date or name filters, but it does take
        /// masterContractIds, so it can be limited to master contracts found earlier.
        /// </summary>
        Task<IEnumerable<FullSpace>> FindSpacesWithinContractByCriteriaAsync(
            int[] assetIds, 
            int? brokerId, 
            decimal? inPlacePriceFrom, 
            decimal? inPlacePriceTo, 
            int[] towers, 
            int[] spaceTypes, 
            int[] industries, 
            int[] masterContractIds);

        /// <summary>
        /// Needs a localeId alongside the id, so a caller must know the locale before loading the
        /// full contract.
        /// </summary>
        Task<ContractExt> GetFullContractById(int id, int localeId);
        Task<IEnumerable<Contract>> GetContractsByAssetId(int assetId);

        Task<IEnumerable<IndustryStatsItem>> GetIndustryStats(int? brokerId, int localeId, int[] assetIds, string[] cities, int[] marketIds);
        Task<IEnumerable<Contract>> GetContractsBySpaceId(int spaceId);
        Task<IEnumerable<Contract>> GetContractsByClientId(int clientId);
        /// <summary>
        /// Async counterpart of GetAssetIdByContractId below. Both return a single int for a
        /// contract id.
        /// </summary>
        Task<int> GetAssetIdByContractIdAsync(int id);
        /// <summary>
        /// Synchronous twin of GetAssetIdByContractIdAsync. It returns the int directly, so it runs
        /// on the caller's thread.
        /// </summary>
        int GetAssetIdByContractId(int id);

    }
}
