namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// The area of the deals in one stage, whose id is the stage's.
    /// </summary>
    public class DealsStageStats
    {
        public int Id { get; set; }
        public decimal Area { get; set; }
    }
}
