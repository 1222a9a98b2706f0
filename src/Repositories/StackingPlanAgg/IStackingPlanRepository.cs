/*
 * Declares one asynchronous lookup returning a StackingPlan for an asset and asset object pair,
 * with no base repository interfaces.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.StackingPlanAgg;

namespace Melvanex.DataAccess.Repositories.StackingPlanAgg
{
    public interface IStackingPlanRepository
    {
        Task<StackingPlan> Get(int assetId, int assetObjectId);
    }
}
