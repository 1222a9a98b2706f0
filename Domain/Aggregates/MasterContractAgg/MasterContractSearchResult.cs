namespace Melvanex.Domain.Aggregates.MasterContractAgg
{
    /// <summary>
    /// A master contract as the contract search lists it; the fields come from its query.
    /// </summary>
    public class MasterContractSearchResult
    {
    }
}
