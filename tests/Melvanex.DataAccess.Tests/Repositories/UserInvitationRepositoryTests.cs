/*
 * Saves a user and two invitations for it on one context, one still open and one with AcceptedAt
 * set. It then checks that GetActiveByToken returns only the open one, loaded together with its
 * user. Accepted and unknown tokens both give null.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.UserAgg;
using Melvanex.DataAccess.Repositories.UserInvitationAgg;
using Melvanex.Domain.Aggregates.UserAgg;
using Melvanex.Domain.Aggregates.UserInvitationAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// An invitation is found by its token, with its user, only until it is accepted.
    /// </summary>
    public class UserInvitationRepositoryTests
    {
        [Fact]
        public async Task GetActiveByTokenFindsOnlyAnUnacceptedInvitationWithItsUser()
        {
            var repository = new UserInvitationRepository();
            var user = new User { Email = Guid.NewGuid() + "@example.com", RoleId = 3 };
            var open = new UserInvitation { SentAt = DateTime.Now, Token = Guid.NewGuid().ToString() };
            var accepted = new UserInvitation { SentAt = DateTime.Now, AcceptedAt = DateTime.Now, Token = Guid.NewGuid().ToString() };
            using (var context = repository.CreateContext())
            {
                // Both invitations take the id returned for the user, so they have to be inserted
                // after it on the same context.
                open.UserId = accepted.UserId = new UserRepository().Insert(user, context);
                repository.Insert(open, context);
                repository.Insert(accepted, context);
            }

            var found = await repository.GetActiveByToken(open.Token);
            // The user's Id and Email on the result show that the invitation's user was loaded
            // along with it.
            Assert.Equal((open.Id, user.Id, user.Email), (found.Id, found.User.Id, found.User.Email));
            Assert.Null(await repository.GetActiveByToken(accepted.Token));
            Assert.Null(await repository.GetActiveByToken(Guid.NewGuid().ToString()));
        }
    }
}
