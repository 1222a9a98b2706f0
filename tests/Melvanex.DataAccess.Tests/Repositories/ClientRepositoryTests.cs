/*
 * Checks ClientRepository's reads, and RepresentativeRepository's search, on clients the
 * constructor inserts for a broker id from Lease.NewId. xUnit runs the constructor before each
 * test, so every test gets its own rows: three clients of that broker, one client of the next
 * broker id, two assets, three leases and three representatives. The broker filters are checked by
 * asking with the wrong id, with the next id, or with null for any broker.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ClientAgg;
using Melvanex.DataAccess.Repositories.RepresentativeAgg;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.RepresentativeAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The client reads, scoped to a broker or not, with representatives, leased assets and search;
    /// each test makes its own broker's clients.
    /// </summary>
    public class ClientRepositoryTests
    {
        private readonly ClientRepository _repository = new ClientRepository();
        private readonly int _brokerId = Lease.NewId(), _first, _second;
        private readonly Client _steel, _glass, _bare, _other;

        public ClientRepositoryTests()
        {
            using (var context = _repository.CreateContext())
            {
                _steel = LeaseRows.Client(context, _brokerId, "Acme Steel");
                _glass = LeaseRows.Client(context, _brokerId, "Acme Glass");
                _bare = LeaseRows.Client(context, _brokerId, "Zenith");
                _other = LeaseRows.Client(context, _brokerId + 1, "Other");
                _first = LeaseRows.Asset(context, _brokerId, 1);
                _second = LeaseRows.Asset(context, _brokerId, 1);
                // Steel leases the second asset first and the first asset twice, yet the
                // leased-assets test expects each asset once, first before second.
                LeaseRows.Lease(context, _steel, _second, DateTime.Today, null);
                LeaseRows.Lease(context, _steel, _first, DateTime.Today, null);
                LeaseRows.Lease(context, _steel, _first, DateTime.Today, null);
                // Steel gets two representatives and Glass gets one. Zenith gets none, which the
                // full-client test needs.
                foreach (var (client, name) in new[] { (_steel, "Anna Kral"), (_steel, "Petra Kral"), (_glass, "Eva Kral") })
                {
                    new RepresentativeRepository().Insert(new Representative { ClientId = client.Id, BrokerId = _brokerId, Name = name }, context);
                }
            }
        }

        [Fact]
        public async Task ClientsAreFoundForTheirBrokerOrForAnyWithoutOne()
        {
            Assert.Equal(new[] { _steel.Id, _glass.Id, _bare.Id }, (await _repository.FindAllByBrokerIdAsync(_brokerId)).Select(c => c.Id));
            // A null broker means any broker, so the other broker's client also shows up.
            Assert.Contains(_other.Id, (await _repository.FindAllByBrokerIdAsync(null)).Select(c => c.Id));
            Assert.Equal(_steel.Name, (await _repository.FindByIdForBrokerAsync(_steel.Id, _brokerId)).Name);
            Assert.Null(await _repository.FindByIdForBrokerAsync(_other.Id, _brokerId));
        }

        [Fact]
        public async Task TheFullClientComesWithAllItsRepresentatives()
        {
            var found = await _repository.FindFullClientByIdForBrokerAsync(_steel.Id, _brokerId);
            Assert.Equal(new[] { "Anna Kral", "Petra Kral" }, found.Representatives.Select(r => r.Name));
            Assert.Equal(2, (await _repository.FindFullClientByIdForBrokerAsync(_steel.Id, null)).Representatives.Count);
            // A client without representatives comes back with an empty list, not null.
            Assert.Empty((await _repository.FindFullClientByIdForBrokerAsync(_bare.Id, _brokerId)).Representatives);
            Assert.Null(await _repository.FindFullClientByIdForBrokerAsync(_steel.Id, _brokerId + 1));
        }

        [Fact]
        public async Task LeasedAssetsAndSearchesByNameBrokerAndCount()
        {
            Assert.Equal(new[] { _first, _second }, _repository.FindClientAssetIds(_steel.Id));
            // The lower-case "acme" matches both Acme names, returned in name order, and leaves
            // Zenith out.
            Assert.Equal(new[] { "Acme Glass", "Acme Steel" }, (await _repository.Search("acme", _brokerId, null)).Select(c => c.Name));
            // The last argument, 1, keeps one of the two matches.
            Assert.Single(await _repository.Search("acme", _brokerId, 1));
            Assert.Empty(await _repository.Search("acme", _brokerId + 1, null));

            var representatives = new RepresentativeRepository();
            // Eva Kral also matches "kral" but belongs to Glass, so only Steel's two
            // representatives come back.
            Assert.Equal(new[] { "Anna Kral", "Petra Kral" }, (await representatives.Search(_steel.Id, "kral", _brokerId, null)).Select(r => r.Name));
            Assert.Single(await representatives.Search(_steel.Id, "kral", null, 1));
        }
    }
}
