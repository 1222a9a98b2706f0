using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.RoleAgg
{
    /// <summary>
    /// A user role; its Id is a value of Roles.
    /// </summary>
    public class Role : AggregateRoot
    {
        [Required]
        public string Name { get; set; }
    }
}
