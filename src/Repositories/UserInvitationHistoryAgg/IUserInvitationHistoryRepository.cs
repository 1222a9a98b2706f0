using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.UserInvitationHistoryAgg;

namespace Melvanex.DataAccess.Repositories.UserInvitationHistoryAgg
{
    /// <summary>
    /// Repository for user invitation history item rows, with the base operations only.
    /// </summary>
    public interface IUserInvitationHistoryRepository : IRepository, IReadonlyRepository<UserInvitationHistoryItem, int>, ICreateRepository<UserInvitationHistoryItem, int>, IDeleteRepository<UserInvitationHistoryItem, int>, IUpdateRepository<UserInvitationHistoryItem, int>
    {
    }
}
