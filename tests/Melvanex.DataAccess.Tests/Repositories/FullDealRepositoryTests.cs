/*
 * Reads whole deals from FullDealRepository on a DealScene, once by id and once per client. Each
 * test checks that every joined part lands on its own deal and uses the requested locale's names.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.DealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Whole deals with their parts, one by id and all of a client.
    /// </summary>
    public class FullDealRepositoryTests
    {
        private readonly FullDealRepository _repository = new FullDealRepository();

        [Fact]
        public async Task GetAsyncReadsTheDealWithEveryPartAndNullForAnotherBroker()
        {
            var s = new DealScene();

            // Locale 1 yields 'New lease' for the type and 'Office' for the space type.
            var deal = await _repository.GetAsync(s.LiveDealId, s.BrokerId, 1);
            Assert.Equal(new[] { "Client", "CL", "Lead", "New lease" }, new[] { deal.Client.Name, deal.Client.ShortName, deal.LeadUser.DisplayName, deal.DealType.Name });
            Assert.Equal(s.MasterContractId, deal.MasterContract.Id);
            Assert.Equal(new[] { "Rep", "Office", "a.pdf" }, new[] { deal.Representatives.Single().Name, deal.SpaceTypes.Single().Name, deal.Attachments.Single().FileName });
            Assert.Equal(s.MarketId, deal.Markets.Single().Id);
            // The options come in insert order: the first holds the tower object, the second none.
            Assert.Equal(new[] { 1, 0 }, deal.Options.Select(o => o.Objects.Count));

            // A null broker id still finds the dead deal. Locale 1 gives the outcome name from its
            // latest dead-stage row.
            Assert.Equal("Ztraceno", (await _repository.GetAsync(s.DeadDealId, null, 1)).DeadStageInformation.DealDeadStageOutcome);
            // A different broker id hides the deal, giving null.
            Assert.Null(await _repository.GetAsync(s.LiveDealId, s.BrokerId + 1, 1));
        }

        [Fact]
        public async Task GetByClientIdAsyncGivesEachDealItsOwnParts()
        {
            var s = new DealScene();

            // Locale 2 now picks 'Kancelar' and 'Novy najem'. All four scene deals belong to this
            // client, the dead one included.
            var deals = (await _repository.GetByClientIdAsync(s.ClientId, 2)).ToDictionary(d => d.Id);
            Assert.Equal(4, deals.Count);
            var live = deals[s.LiveDealId];
            Assert.Equal("MC-1", live.MasterContract.ContractNumber);
            Assert.Equal(new[] { "Kancelar", "Novy najem", "a.pdf" }, new[] { live.SpaceTypes.Single().Name, live.DealType.Name, live.Attachments.Single().FileName });
            Assert.Equal(2, live.Options.Count);
            var dead = deals[s.DeadDealId];
            Assert.Equal("Price", dead.DeadStageInformation.DealDeadStageReason);
            // A deal without attachments gets an empty collection, not null.
            Assert.Empty(dead.Attachments);
        }
    }
}
