using System;

namespace Melvanex.Domain.Aggregates.UserInvitationHistoryAgg
{
    /// <summary>
    /// One sending of an invitation.
    /// </summary>
    public class UserInvitationHistoryItem : AggregateRoot
    {
        public int InvitationId { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
