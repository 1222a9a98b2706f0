/*
 * Checks that SetUserRole stores a role by name through the caller's context. A role change made
 * inside a unit of work that is disposed without any further call on it is not kept. FindByEmail,
 * GetUserRole and FindByEmailAsync then read the saved user back.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.UserAgg;
using Melvanex.Domain.Aggregates.RoleAgg;
using Melvanex.Domain.Aggregates.UserAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Users found by email, and their role read and changed by name on the caller's context.
    /// </summary>
    public class UserRepositoryTests
    {
        [Fact]
        public async Task SetUserRoleSavesTheNamedRoleOnTheCallersContext()
        {
            var repository = new UserRepository();
            var user = new User { Email = Guid.NewGuid() + "@example.com", RoleId = (int)Roles.User };
            using (var context = repository.CreateContext())
            {
                repository.Insert(user, context);
                await repository.SetUserRole(user, "Broker", context);
                // The unit of work is disposed right after the Admin change, and the assertion
                // below still expects Broker.
                using (context.CreateUnitOfWork())
                {
                    await repository.SetUserRole(user, "Admin", context);
                }
            }

            Assert.Equal("Broker", repository.GetUserRole(repository.FindByEmail(user.Email)));
            Assert.Equal(user.Id, (await repository.FindByEmailAsync(user.Email)).Id);
        }
    }
}
