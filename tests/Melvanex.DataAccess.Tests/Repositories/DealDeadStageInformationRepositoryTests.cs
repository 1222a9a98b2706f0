/*
 * Checks that DealDeadStageInformationRepository reads a dead deal's outcome, reason and notes
 * from a DealScene, with the names taken in the requested locale.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Why a deal went dead, named in the caller's locale.
    /// </summary>
    public class DealDeadStageInformationRepositoryTests
    {
        [Fact]
        public async Task GetByIdNamesTheOutcomeAndReasonInTheLocale()
        {
            var s = new DealScene();

            var information = await new DealDeadStageInformationRepository().GetById(s.DeadInformationId, 2);
            Assert.Equal(new[] { "Lost", "Price", "Too dear" }, new[] { information.DealDeadStageOutcome, information.DealDeadStageReason, information.Notes });
            // Locale 3 gives null rather than a row with an unnamed outcome and reason.
            Assert.Null(await new DealDeadStageInformationRepository().GetById(s.DeadInformationId, 3));
            Assert.Equal(s.DeadDealId, information.DealId);
        }
    }
}
