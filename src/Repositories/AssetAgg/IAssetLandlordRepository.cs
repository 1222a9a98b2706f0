using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetAgg;

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
    /// <summary>
    /// Repository for asset landlord rows, with the base operations only.
    /// </summary>
    public interface IAssetLandlordRepository : IRepository, IReadonlyRepository<AssetLandlord, int>, ICreateRepository<AssetLandlord, int>, IDeleteRepository<AssetLandlord, int>, IUpdateRepository<AssetLandlord, int>
    {
    }
}
