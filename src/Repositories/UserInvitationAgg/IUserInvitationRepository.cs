/*
 * Declares the contract for UserInvitation entities keyed by int, adding a single lookup by token.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.UserInvitationAgg;

namespace Melvanex.DataAccess.Repositories.UserInvitationAgg
{
    public interface IUserInvitationRepository : IRepository, IDisposable,
        IReadonlyRepository<UserInvitation, int>,
        ICreateRepository<UserInvitation, int>,
        IDeleteRepository<UserInvitation, int>,
        IUpdateRepository<UserInvitation, int>
    {
        /// <summary>
        /// Returns a single UserInvitation for the given token string rather than a collection.
        /// </summary>
        Task<UserInvitation> GetActiveByToken(string token);
    }
}
