using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.UserAgg
{
    /// <summary>
    /// A person who signs in, with the role that decides what they may do.
    /// </summary>
    public class User : AggregateRoot
    {
        public int? BrokerId { get; set; }
        [Required]
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public int RoleId { get; set; }
    }
}
