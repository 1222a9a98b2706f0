/*
 * Declares a read-only rollover contract with two queries over the same asset, city, market and
 * broker filters: one returns RolloverItem rows and the other RolloverItemDetails rows.
 */
using Melvanex.Domain.Aggregates.RolloverAgg;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.RolloverAgg
{
    public interface IRolloverRepository
    {
        Task<IEnumerable<RolloverItem>> Get(int[] assetIds, string[] cities, int[] marketIds, int? brokerId);
        Task<IEnumerable<RolloverItemDetails>> GetDetails(int[] assetIds, string[] cities, int[] marketIds, int? brokerId);
    }
}
