/*
 * Holds a client's deal: the requested area and start, the current stage and type as ids, and one
 * nullable time per stage. Beside the stored ids it carries loaded objects and the latest comment
 * and change, which stay null until filled. Representatives is the exception and starts as an
 * empty list.
 */
using System.Collections.Generic;
using System;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.JournalAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.Domain.Aggregates.DealAgg
{
    /// <summary>
    /// A client's search for space, followed through the stages from inquiry to an executed lease.
    /// </summary>
    public class Deal : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int ClientId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? StartDate { get; set; }
        public decimal? RentableAreaMin { get; set; }
        public decimal? RentableAreaMax { get; set; }
        public decimal? RentableAreaDiscrete { get; set; }
        /// <summary>
        /// DealStages gives the meaning of this int, such as 3 for Negotiating and 5 for Executed.
        /// </summary>
        public int DealStageId { get; set; }
        public int DealTypeId { get; set; }
        public DateTime? DateDead { get; set; }
        public DateTime? DateExecuted { get; set; }
        public int? LeadUserId { get; set; }
        /// <summary>
        /// There is one nullable time per stage, so a stage with no time recorded stays null.
        /// </summary>
        public DateTime? LastSetExecutedStageAt { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? LastSetInquiryStageAt { get; set; }
        public DateTime? LastSetNegotiatingStageAt { get; set; }
        public DateTime? LastSetUnderOfferStageAt { get; set; }
        public DateTime? LastSetViewingStageAt { get; set; }
        public int? MasterContractId { get; set; }
        public MasterContract MasterContract { get; set; }
        public DealCommentSearchItem LastComment { get; set; }
        public ChangeSearchItem LastChange { get; set; }
        public Client Client { get; set; }
        public User LeadUser { get; set; }
        public DealDeadStageInformation DeadStageInformation { get; set; }
        public IList<DealOption> Options { get; set; }
        public IList<Representative> Representatives { get; set; } = new List<Representative>();
    }
}
