using System.Collections.Generic;

namespace Melvanex.Domain.Aggregates.StackingPlanAgg
{
    /// <summary>
    /// The floors of one tower, top to bottom as the query orders them, each with its spaces.
    /// </summary>
    public class StackingPlan
    {
        public int AssetObjectId { get; set; }
        public List<StackingPlanFloor> Floors { get; set; }
    }
}
