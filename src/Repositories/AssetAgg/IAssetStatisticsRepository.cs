/*
 * Read-only asset statistics contract: basic figures for one asset id, and extended figures where
 * both the asset and broker ids are nullable.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.AssetAgg;

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
    public interface IAssetStatisticsRepository
    {
        Task<AssetStatistics> GetByIdAsync(int assetId);
        Task<AssetExtendedStatistics> GetExtendedAsync(int? assetId, int? brokerId);
    }
}
