/*
 * Loads one stacking plan with a single joined query. It folds the floor-and-space rows into
 * distinct floors, each carrying its spaces, and wraps them with the requested asset object id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.StackingPlanAgg;

namespace Melvanex.DataAccess.Repositories.StackingPlanAgg
{
    public class StackingPlanRepository : IStackingPlanRepository
    {
        private readonly string _connectionStringName;

        public StackingPlanRepository(string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }

        public async Task<StackingPlan> Get(int assetId, int assetObjectId)
        {
            // Keyed by FloorId, so rows that repeat a floor add to one floor object; the first
            // row's floor instance is the one kept.
            var lookup = new Dictionary<int, StackingPlanFloor>();

            using (var context = new DbContext(_connectionStringName))
            {
                await context.QueryAsync<StackingPlanFloor, StackingPlanSpace, StackingPlanFloor>(
                    StackingPlanQueries.GetByAssetIdAndAssetObjectId, (f, s) =>
                    {
                        StackingPlanFloor item;
                        // Rows (floor 5, space 11) and (floor 5, space 12) end with one floor 5
                        // holding both spaces; the second row's floor object is dropped.
                        if (!lookup.TryGetValue(f.FloorId, out item)) lookup.Add(f.FloorId, item = f);
                        // A null space means the row carried no space columns. Spaces must already
                        // be a non-null list, or Add throws.
                        if (s != null) item.Spaces.Add(s);
                        return f;
                    }, new {assetId, assetObjectId}, splitOn: "SpaceId");

                return new StackingPlan
                {
                    AssetObjectId = assetObjectId,
                    Floors = new List<StackingPlanFloor>(lookup.Values)
                };
            }
        }
    }
}
