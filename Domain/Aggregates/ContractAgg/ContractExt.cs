using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.Domain.Aggregates.ContractAgg
{
    /// <summary>
    /// A contract with its master contract's renewal strategy named in the caller's locale.
    /// </summary>
    public class ContractExt : Contract
    {
        public int RenewalStrategyId { get; set; }
        public string RenewalStrategyName { get; set; }
        public RenewalStrategy RenewalStrategy { get; set; }
    }
}
