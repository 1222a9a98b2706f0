/*
 * Declares the floor repository contract on the generic int-keyed bases, plus a FloorRange query
 * where both the asset and broker ids are nullable.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.FloorAgg;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.FloorAgg
{
    public interface IFloorsRepository : IRepository, IReadonlyRepository<Floor, int>, ICreateRepository<Floor, int>, IDeleteRepository<Floor, int>, IUpdateRepository<Floor, int>
    {
        Task<FloorRange> GetFloorRangeByAssetAsync(int? assetId, int? brokerId);
    }
}
