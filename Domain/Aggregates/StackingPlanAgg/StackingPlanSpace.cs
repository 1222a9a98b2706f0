namespace Melvanex.Domain.Aggregates.StackingPlanAgg
{
    /// <summary>
    /// One space of a stacking plan floor; the fields come from its query.
    /// </summary>
    public class StackingPlanSpace
    {
    }
}
