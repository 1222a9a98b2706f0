namespace Melvanex.Domain.Aggregates.RolloverAgg
{
    /// <summary>
    /// The area whose leases end in one period; the figures come from its query.
    /// </summary>
    public class RolloverItem
    {
        public int Year { get; set; }
        public decimal RentableArea { get; set; }
    }
}
