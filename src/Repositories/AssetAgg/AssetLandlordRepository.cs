/*
 * Repository for AssetLandlord records that adds nothing to the generic base: AssetLandlord fills
 * every entity type argument, keys are int, and the connection string name defaults to
 * "DefaultConnection".
 */
using DapperExtensions;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.AssetAgg;

namespace Melvanex.DataAccess.Repositories.AssetAgg
{
	public class AssetLandlordRepository : RepositoryBase<AssetLandlord, AssetLandlord,
		AssetLandlord, AssetLandlord, int>, IAssetLandlordRepository
	{
		public AssetLandlordRepository(string connectionStringName = "DefaultConnection")
			: base(connectionStringName)
		{
		}
	}
}
