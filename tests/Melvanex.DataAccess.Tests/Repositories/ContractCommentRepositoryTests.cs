/*
 * Inserts three comments on a master contract id from Lease.NewId. It then checks lookup by
 * comment id and one-per-page reading, newest first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ContractCommentAgg;
using Melvanex.Domain.Aggregates.ContractCommentAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The comments of a master contract, newest first, with their author's name.
    /// </summary>
    public class ContractCommentRepositoryTests
    {
        [Fact]
        public async Task FindsACommentByIdAndPagesAContractsCommentsNewestFirst()
        {
            var repository = new ContractCommentRepository();
            var masterContractId = Lease.NewId();
            // The comment author; its DisplayName must come back as UserName.
            var userId = Lease.Sql<int>("INSERT INTO \"user\" (Email, DisplayName, RoleId) VALUES ('jana@example.com', 'Jana', 2) RETURNING Id");
            // Days −3, −1 and −2 make insertion order differ from date order, so newest first is
            // −1, −2, −3.
            var comments = new[] { -3, -1, -2 }.Select(days => new ContractComment
            {
                Body = "Day " + days, CreatedAt = DateTime.Today.AddDays(days), UserId = userId, BrokerId = 1, MasterContractId = masterContractId
            }).ToList();
            using (var context = repository.CreateContext())
            {
                // After Insert, the test reads each comment's Id from these objects.
                comments.ForEach(c => repository.Insert(c, context));
            }

            var found = await repository.FindByCommentIdAsync(comments[0].Id);
            // With 1 and 1, the one comment returned is comments[2], day −2, the second newest.
            var page = await repository.FindByContractIdAsync(masterContractId, 1, 1);

            Assert.Equal(("Day -3", "Jana", masterContractId), (found.Body, found.UserName, found.MasterContractId));
            Assert.Equal(comments[2].Id, Assert.Single(page).Id);
        }
    }
}
