namespace Melvanex.Domain.Aggregates.ExecutedDealAgg
{
    /// <summary>
    /// One space's lease within an executed master contract, kept as it stood on that date.
    /// </summary>
    public class ExecutedContract : AggregateRoot
    {
        public int ExecutedMasterContractId { get; set; }
        public int ContractId { get; set; }
        public int SpaceId { get; set; }
        public decimal RentableArea { get; set; }
    }
}
