namespace Melvanex.Domain.Aggregates.LocationAgg
{
    /// <summary>
    /// Where a tower stands; the fields come from its query.
    /// </summary>
    public class Location
    {
        public int? CountryId { get; set; }
        public string Street { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
    }
}
