/*
 * Gives user invitations the generic repository's data access. It adds one query that finds an
 * active invitation by token and attaches the invited user when the row has one.
 */
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.UserAgg;
using Melvanex.Domain.Aggregates.UserInvitationAgg;

namespace Melvanex.DataAccess.Repositories.UserInvitationAgg
{
    public class UserInvitationRepository : RepositoryBase<UserInvitation, UserInvitation, UserInvitation, UserInvitation, int>, IUserInvitationRepository
    {
        /// <summary>
        /// Kept here as well as in the base because GetActiveByToken builds its own DbContext.
        /// </summary>
        private readonly string _connectionStringName;

        public UserInvitationRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
            _connectionStringName = connectionStringName;
        }

        public async Task<UserInvitation> GetActiveByToken(string token)
        {
            using (var context = new DbContext(_connectionStringName))
            {
                UserInvitation result = null;
                await context.QueryAsync<UserInvitation, User, UserInvitation>(
                    UserInvitationQueries.GetActiveByToken, (i, u) =>
                    {
                        // The mapper runs once per row, so with several rows the last invitation
                        // wins. With no rows, result stays null and null is returned. Columns from
                        // the split column Id onward map to User.
                        result = i;
                        if (u != null) i.User = u;
                        return i;
                    }, new { token }, splitOn: "Id");

                return result;
            }
        }
    }
}
