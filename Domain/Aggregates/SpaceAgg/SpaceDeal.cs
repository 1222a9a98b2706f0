namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// A unit of a tower that matches a deal's criteria; the fields come from its query.
    /// </summary>
    public class SpaceDeal
    {
    }
}
