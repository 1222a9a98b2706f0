/*
 * Gives UserInvitationHistoryItem records the base repository's data access with an int key. Only
 * the connection string name is configurable.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.UserInvitationHistoryAgg;

namespace Melvanex.DataAccess.Repositories.UserInvitationHistoryAgg
{
    public class UserInvitationHistoryRepository : RepositoryBase<UserInvitationHistoryItem, UserInvitationHistoryItem, UserInvitationHistoryItem, UserInvitationHistoryItem, int>, IUserInvitationHistoryRepository
    {
        public UserInvitationHistoryRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
            
        }
    }
}
