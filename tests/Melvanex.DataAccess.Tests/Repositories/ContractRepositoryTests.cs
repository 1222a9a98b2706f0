/*
 * Checks ContractRepository's search, statistics, lookups and industry figures on leases made with
 * the Lease helper for a broker id from Lease.NewId. Each test instance gets its own broker, so
 * the broker filter limits every test's counts to its own leases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ContractAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The contract search and its statistics, the contract lookups and the industry statistics.
    /// </summary>
    public class ContractRepositoryTests
    {
        private readonly ContractRepository _repository = new ContractRepository();
        private readonly int _brokerId = Lease.NewId();

        /// <summary>
        /// Asks for one broker's master contracts by status alone, with every other filter null.
        /// </summary>
        private Task<IEnumerable<MasterContractSearchResult>> WithStatus(int status) => _repository.FindByCriteriaAsync(null,
            _brokerId, status, null, null, null, null, null, null, null, null, null, null, null, null, null, 0);

        [Fact]
        public async Task FindByCriteriaFiltersByEveryParameterAndSortsAndPages()
        {
            var rows = Lease.Filtered(_brokerId);
            // Gamma ended yesterday and Delta is archived. WithStatus(1) and WithStatus(2) each
            // find one of them alone, and status 0 in the calls below leaves both out.
            new Lease { BrokerId = _brokerId, Client = "Gamma", EndsAt = DateTime.Today.AddDays(-1) }.Add();
            new Lease { BrokerId = _brokerId, Client = "Delta", IsArchived = true }.Add();
            var today = DateTime.Today;

            // Every filter is set at once, and only rows[0] may pass. The text "lie" is found
            // inside its client name "Client".
            var matches = await _repository.FindByCriteriaAsync(Lease.AllBut(rows, 1, l => l.AssetId), _brokerId, 0, 15, 25,
                today.AddDays(1), today.AddYears(1), today.AddYears(-1), today, "lie", Lease.AllBut(rows, 2, l => l.TowerId),
                new[] { 1 }, new[] { 1 }, new[] { "Brno" }, new[] { 1 }, "ClientName", 0);
            // With no filters and direction 1 on RentableArea, the second page of one row holds
            // rows[0].
            var page = await _repository.FindByCriteriaAsync(null, _brokerId, 0, null, null, null, null, null, null,
                null, null, null, null, null, null, "RentableArea", 1, 2, 1);

            var found = Assert.Single(matches);
            Assert.Equal((rows[0].MasterContractId, "Client", 150m, (decimal?)20m, 1), (found.Id, found.ClientName, found.RentableArea, found.InPlacePrice, found.ContractsCount));
            Assert.Equal(rows[0].MasterContractId, Assert.Single(page).Id);
            Assert.Equal("Gamma", Assert.Single(await WithStatus(1)).ClientName);
            Assert.Equal("Delta", Assert.Single(await WithStatus(2)).ClientName);
        }

        [Fact]
        public async Task StatsTotalTheMatchesAndSpacesWithinContractCarryTheirTowerFloorContractAndAsset()
        {
            var first = new Lease { BrokerId = _brokerId, Area = 100, Price = 20 }.Add();
            var second = new Lease { BrokerId = _brokerId, Area = 300, Price = 10 }.Add();
            // Adds a second contract of 100, with no rent, on the second lease's master contract.
            // It adds area but no price.
            Lease.Sql<int>("INSERT INTO Contract (BrokerId, SpaceId, MasterContractId, RentableArea) VALUES (@_brokerId, @SpaceId, @MasterContractId, 100)", new { _brokerId, second.SpaceId, second.MasterContractId });

            var stats = await _repository.GetContractStatsByCriteriaAsync(null, _brokerId, 0, null, null, null, null,
                null, null, null, null, null, null);
            // Restricted to the first lease's master contract, only its one space comes back, with
            // its tower, floor, contract and asset filled in.
            var spaces = await _repository.FindSpacesWithinContractByCriteriaAsync(null, _brokerId, null, null, null,
                null, null, new[] { first.MasterContractId });

            // Area 500 is 100 + 300 + 100. The average 12.5 matches (100 × 20 + 300 × 10) / (100 +
            // 300), the priced contracts weighted by area, so the unpriced 100 counts toward the
            // area only.
            Assert.Equal((2, 2, 500m, (decimal?)12.5m), (stats.MasterContractsCount, stats.TenantsCount, stats.RentableArea, stats.AverageInPlacePrice));
            var space = Assert.Single(spaces);
            Assert.Equal((first.SpaceId, first.TowerId, first.FloorId, first.ContractId, first.AssetId),
                (space.Id, space.AssetObject.Id, space.Floor.Id, space.Contract.Id, space.AssetObject.Asset.Id));
        }

        [Fact]
        public async Task FullContractNamesItsRenewalStrategyInTheLocaleAndContractsAreFoundByAssetSpaceAndClient()
        {
            var strategyId = Lease.NewId();
            // One strategy is named in locales 1 and 2, and the full contract must take the
            // locale-2 name.
            Lease.Sql<int>("INSERT INTO RenewalStrategyLocale (Value, RenewalStrategyId, LocaleId) VALUES ('Automatic', @strategyId, 1), ('Automaticky', @strategyId, 2)", new { strategyId });
            var lease = new Lease { BrokerId = _brokerId, RenewalStrategyId = strategyId }.Add();

            var contract = await _repository.GetFullContractById(lease.ContractId, 2);

            Assert.Equal((lease.ContractId, strategyId, "Automaticky"), (contract.Id, contract.RenewalStrategy.Id, contract.RenewalStrategy.Name));
            // The asset, space and client lookups each find exactly this lease's contract.
            Assert.Equal(lease.ContractId, Assert.Single(await _repository.GetContractsByAssetId(lease.AssetId)).Id);
            Assert.Equal(lease.ContractId, Assert.Single(await _repository.GetContractsBySpaceId(lease.SpaceId)).Id);
            Assert.Equal(lease.ContractId, Assert.Single(await _repository.GetContractsByClientId(lease.ClientId)).Id);
            Assert.Equal(lease.AssetId, await _repository.GetAssetIdByContractIdAsync(lease.ContractId));
            Assert.Equal(lease.AssetId, _repository.GetAssetIdByContractId(lease.ContractId));
        }

        [Fact]
        public async Task IndustryStatsGiveTheLetAreaPerIndustryInTheLocaleWithItsTenants()
        {
            var industryId = Lease.NewId();
            // Banking is named in two locales. Two leases of 100 and 50 belong to it, and one
            // lease of 30 has no industry.
            Lease.Sql<int>("INSERT INTO IndustryLocale (LocaleId, IndustryId, Value) VALUES (1, @industryId, 'Banking'), (2, @industryId, 'Bankovnictvi')", new { industryId });
            var bank = new Lease { BrokerId = _brokerId, IndustryId = industryId, Area = 100 }.Add();
            new Lease { BrokerId = _brokerId, IndustryId = industryId, Area = 50 }.Add();
            var none = new Lease { BrokerId = _brokerId, Area = 30 }.Add();

            var items = (await _repository.GetIndustryStats(_brokerId, 2, null, null, null)).ToList();
            // Restricted to bank's asset, only bank's 100 and its client remain.
            var inAsset = Assert.Single(await _repository.GetIndustryStats(_brokerId, 2, new[] { bank.AssetId }, null, null));

            // The industry group comes first, with 100 + 50 = 150 and two tenants. It is followed
            // by the group with no industry: null id and name, 30, and one tenant.
            Assert.Equal(new[] { ((int?)industryId, "Bankovnictvi", 150m, 2), ((int?)null, (string)null, 30m, 1) },
                items.Select(i => (i.IndustryId, i.IndustryName, i.RentableArea, i.Tenants.Count())));
            Assert.Equal((none.ClientId, 30m), (items[1].Tenants.Single().ClientId, items[1].Tenants.Single().RentableArea));
            Assert.Equal((100m, bank.ClientId), (inAsset.RentableArea, Assert.Single(inAsset.Tenants).ClientId));
        }
    }
}
