/*
 * Declares the contract for User entities keyed by int, adding role access and lookup by email.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.DataAccess.Repositories.UserAgg
{
    public interface IUserRepository: IRepository, IDisposable,
        IReadonlyRepository<User, int>,
        ICreateRepository<User, int>,
        IDeleteRepository<User, int>,
        IUpdateRepository<User, int>
    {
        /// <summary>
        /// GetUserRole is synchronous, while SetUserRole returns a Task and takes the caller's
        /// IDbContext as an argument.
        /// </summary>
        string GetUserRole(User user);
        Task SetUserRole(User user, string roleName, IDbContext context);
        /// <summary>
        /// Email lookup comes in both synchronous and Task-returning forms.
        /// </summary>
        User FindByEmail(string email);
        Task<User> FindByEmailAsync(string email);
	}
}
