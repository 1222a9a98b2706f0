/*
 * Declares the asset object repository contract: the generic read, create, delete and update bases
 * for AssetObject with an int key, plus queries scoped by a nullable broker id.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetObjectAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.AssetObjectAgg
{
    public interface IAssetObjectRepository : IRepository, IReadonlyRepository<AssetObject, int>, ICreateRepository<AssetObject, int>, IDeleteRepository<AssetObject, int>, IUpdateRepository<AssetObject, int>
    {
        /// <summary>
        /// Filters by market and unit type id lists, an area range given by two nullable bounds,
        /// and an int availability, and returns AssetObjectDeal rows rather than AssetObject.
        /// </summary>
        Task<IEnumerable<AssetObjectDeal>> FindAllByMarketAndTypeIds(int? brokerId, IList<int> marketIds, IList<int> unitTypeIds, decimal? areaFrom, decimal? areaTo, int availability);
        Task<IEnumerable<AssetObject>> FindAllByBrokerId(int? brokerId);
        /// <summary>
        /// Returns only ids, not whole entities.
        /// </summary>
        Task<IEnumerable<int>> FindAvailableIdsByBrokerId(int? brokerId);
    }
}
