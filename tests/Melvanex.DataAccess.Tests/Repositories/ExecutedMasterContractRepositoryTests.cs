/*
 * Stores a lease with the Lease helper, saves an executed master contract for a random deal id
 * plus one executed contract under it, then reads it back by that deal id. The two inserts share
 * one context, and the second must follow the first, because the executed contract takes
 * executed.Id. The checks cover the joined client name, the single contract and the null result
 * for an unknown deal id.
 */
using System;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ExecutedDealAgg;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The executed master contract of a deal, with its client and contracts.
    /// </summary>
    public class ExecutedMasterContractRepositoryTests
    {
        [Fact]
        public async Task GetByDealIdReadsTheMasterContractWithItsClientAndContractsOrNull()
        {
            var repository = new ExecutedMasterContractRepository();
            // Add returns a new Lease carrying the generated asset, space, client, master contract
            // and contract ids. A random broker id keeps these rows apart from other tests.
            var lease = new Lease { BrokerId = Lease.NewId(), Client = "Executed client" }.Add();
            var dealId = Lease.NewId();
            var executed = new ExecutedMasterContract
            {
                ClientId = lease.ClientId, DealId = dealId, MasterContractId = lease.MasterContractId, DateExecuted = DateTime.Today, StartsAt = DateTime.Today
            };
            using (var context = repository.CreateContext())
            {
                repository.Insert(executed, context);
                // Reads executed.Id, so this insert must follow the master contract's.
                new ExecutedContractRepository().Insert(new ExecutedContract
                {
                    ExecutedMasterContractId = executed.Id, ContractId = lease.ContractId, SpaceId = lease.SpaceId, RentableArea = 100
                }, context);
            }

            var found = await repository.GetByDealId(dealId);

            Assert.Equal((executed.Id, "Executed client"), (found.Id, found.Client.Name));
            Assert.Equal(lease.ContractId, Assert.Single(found.Contracts).ContractId);
            // A deal id with no saved executed master contract yields null rather than an error.
            Assert.Null(await repository.GetByDealId(dealId - 1));
        }
    }
}
