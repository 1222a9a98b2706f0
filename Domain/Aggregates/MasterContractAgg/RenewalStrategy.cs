namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// How a master contract renews, named in the caller's locale.
    /// </summary>
    public class RenewalStrategy
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
