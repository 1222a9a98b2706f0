/*
 * Reads and writes User records through the generic repository base. It adds conversion between
 * the numeric RoleId and Roles enum names, and lookups of one user by email.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RoleAgg;
using Melvanex.Domain.Aggregates.UserAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.UserAgg
{
    public class UserRepository : RepositoryBase<User, User, User, User, int>, IUserRepository
    {
        public UserRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
            
        }


        /// <summary>
        /// Method for getting a string role name from role ID.
        /// </summary>
        public string GetUserRole(User user)
        {
            // Casts the stored number to Roles and returns the member name. A RoleId with no
            // matching member comes back as its digits, so an undefined 99 yields "99".
            return ((Roles)user.RoleId).ToString();
        }


        public Task SetUserRole(User user, string roleName, IDbContext context)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name,
            // before anything is written. RoleId changes on the object before UpdateAsync runs, so
            // a failed update still leaves the new value in memory.
            user.RoleId = (int)System.Enum.Parse<Roles>(roleName);
            return UpdateAsync(user, context);
        }


        #region User Specification
        public User FindByEmail(string email)
        {
            return FindSingle(UserSpecifications.ByEmail(email), UserSpecifications.Sorted.ByEmail(true));
        }

        public async Task<User> FindByEmailAsync(string email)
        {
            return await FindSingleAsync(UserSpecifications.ByEmail(email), UserSpecifications.Sorted.ByEmail(true));
        }
        #endregion
    }
}
