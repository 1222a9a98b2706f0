namespace Melvanex.Domain.Aggregates.LocationAgg
{
    /// <summary>
    /// Where a tower stands; the fields come from its query.
    /// </summary>
    public class Location
    {
    }
}
