using System;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// Why a deal went dead: its outcome and reason, named in the caller's locale when read, and notes.
    /// </summary>
    public class DealDeadStageInformation : AggregateRoot
    {
        public int DealId { get; set; }
        public int DealDeadStageOutcomeId { get; set; }
        public string DealDeadStageOutcome { get; set; }
        public int DealDeadStageReasonId { get; set; }
        public string DealDeadStageReason { get; set; }
        public string Notes { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public DateTime? TimeStamp { get; set; }
    }
}
