namespace Melvanex.Domain.Aggregates.ContractAgg
{
    /// <summary>
    /// Totals over the master contracts a search matches; the figures come from its query.
    /// </summary>
    public class ContractStats
    {
    }
}
