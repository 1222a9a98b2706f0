using System.ComponentModel.DataAnnotations;
using System;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.Domain.Aggregates.UserInvitationAgg
{
    /// <summary>
    /// An invitation sent to a user, active until accepted.
    /// </summary>
    public class UserInvitation : AggregateRoot
    {
        public DateTime? AcceptedAt { get; set; }
        public DateTime SentAt { get; set; }
        [Required]
        public string Token { get; set; }
        public int UserId { get; set; }
        public User User { get; set; }
    }
}
