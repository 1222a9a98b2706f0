namespace Melvanex.Domain.Aggregates.RoleAgg
{
    /// <summary>
    /// The user roles; the values are the RoleId of a user and the Id of a Role.
    /// </summary>
    public enum Roles
    {
        Admin = 1,
        Broker = 2,
        User = 3
    }
}
