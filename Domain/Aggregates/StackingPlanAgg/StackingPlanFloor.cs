using System.Collections.Generic;

namespace Melvanex.Domain.Aggregates.StackingPlanAgg
{
    /// <summary>
    /// One floor of a stacking plan with its spaces.
    /// </summary>
    public class StackingPlanFloor
    {
        public int FloorId { get; set; }
        public IList<StackingPlanSpace> Spaces { get; set; } = new List<StackingPlanSpace>();
        public int Number { get; set; }
        public string Name { get; set; }
    }
}
