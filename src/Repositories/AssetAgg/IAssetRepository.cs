/*
 * Declares the asset repository contract. It combines the generic IRepository, read, create,
 * delete and update bases for Asset with an int key. It adds filtered queries that mostly share a
 * filter set of a nullable broker id, market ids, cities and asset ids.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.GlobalStatsAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
    public interface IAssetRepository : IRepository, IReadonlyRepository<Asset, int>, ICreateRepository<Asset, int>, IDeleteRepository<Asset, int>, IUpdateRepository<Asset, int>
    {
        Task<AssetRanges> GetAssetRanges(int assetId);
        /// <summary>
        /// Paged by pageNumber and pageSize and filtered by name and address strings, but with no
        /// sort parameters.
        /// </summary>
        Task<IEnumerable<Asset>> FindByCriteria(int? brokerId, int[] markets, string assetName, string assetAddress, int pageNumber, int pageSize);
        /// <summary>
        /// Adds asset-id and city filters and a sort field with an int direction to
        /// FindByCriteria's filters, and returns AssetWithStats rows.
        /// </summary>
        Task<IEnumerable<AssetWithStats>> FindByCriteriaWithStats(int? brokerId, int[] markets, string assetName, string assetAddress, int[] assets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize);
        Task<IEnumerable<string>> GetCities(int? brokerId);
        /// <summary>
        /// Takes the same asset, city, market and broker filters as the lists, but has no paging or
        /// sorting, and returns a single GlobalStats.
        /// </summary>
        Task<GlobalStats> GetGlobalStatsAsync(int[] assetIds, string[] cities, int[] marketIds, int? brokerId);
        Task<IEnumerable<Asset>> GetFiltered(int[] assets, string[] cities, int[] markets, int[] assetStates, int? brokerId);
    }
}
