/*
 * Checks DealCommentRepository's reads on a DealScene. Its live deal has an older and a newer
 * comment, and its large deal has none.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Deal comments as the comment lists show them.
    /// </summary>
    public class DealCommentRepositoryTests
    {
        [Fact]
        public async Task CommentsAreFoundByIdPagedNewestFirstAndLatestPerDeal()
        {
            var s = new DealScene();
            var repository = new DealCommentRepository();

            var comment = await repository.FindByCommentIdAsync(s.LatestCommentId);
            Assert.Equal(new[] { "Newer", "Lead" }, new[] { comment.Body, comment.UserDisplayName });
            Assert.Equal("Newer", (await repository.FindByDealIdAsync(s.LiveDealId, 0, 1)).Single().Body);
            // With 1 and 5, only "Older" remains; the previous call with 0 and 1 gave "Newer".
            Assert.Equal("Older", (await repository.FindByDealIdAsync(s.LiveDealId, 1, 5)).Single().Body);
            Assert.Equal(s.LatestCommentId, (await repository.FindLastForDealAsync(s.LiveDealId)).Id);
            Assert.Null(await repository.FindLastForDealAsync(s.LargeDealId));
            // The client gets one latest comment per deal. "Older" is left out, and "Gone" is the
            // latest comment of another deal.
            Assert.Equal(new[] { "Newer", "Gone" }, (await repository.FindLastForDealsByClientIdAsync(s.ClientId)).Select(c => c.Body));
        }
    }
}
