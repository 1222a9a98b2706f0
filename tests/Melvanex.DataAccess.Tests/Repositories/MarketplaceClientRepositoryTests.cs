/*
 * Creates four clients for a random broker and gives three of them leases on two assets, with
 * dates set around today. It then checks how MarketplaceClientRepository splits, filters, sorts
 * and pages them. Rows go in through LeaseRows inside one context, and every read happens after
 * that context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ClientAgg;
using Melvanex.DataAccess.Repositories.MarketplaceAgg;
using Melvanex.Domain.Aggregates.MarketplaceAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Active (a lease running), past (all leases ended) and all clients, filtered, sorted and paged.
    /// </summary>
    public class MarketplaceClientRepositoryTests
    {
        [Fact]
        public async Task ClientsAreSplitByTheirLeasesFilteredSortedAndPaged()
        {
            // The random broker id doubles as the industry and locale id, so the IndustryLocale
            // row and the industry filter belong to this run.
            int b = Lease.NewId(), industry = b, locale = b, first, second, alphaId;
            var now = DateTime.Today;
            using (var context = new ClientRepository().CreateContext())
            {
                first = LeaseRows.Asset(context, b, 1);
                second = LeaseRows.Asset(context, b, 2);
                var alpha = LeaseRows.Client(context, b, "Alpha", "Brno", industry);
                var beta = LeaseRows.Client(context, b, "Beta", "Praha", industry + 1);
                var gamma = LeaseRows.Client(context, b, "Gamma", "Praha", industry);
                LeaseRows.Client(context, b, "Delta", "Brno", industry);
                // Alpha's lease has no end, and Beta's ended a year ago. Gamma has one lease ended
                // two years ago and one ending today, and Delta has none.
                LeaseRows.Lease(context, alpha, first, now.AddYears(-1), null);
                LeaseRows.Lease(context, beta, second, now.AddYears(-3), now.AddYears(-1));
                LeaseRows.Lease(context, gamma, second, now.AddYears(-3), now.AddYears(-2));
                LeaseRows.Lease(context, gamma, first, now.AddYears(-1), now);
                context.Execute("INSERT INTO IndustryLocale (LocaleId, IndustryId, Value) VALUES (@locale, @industry, 'Banking')", new { locale, industry });
                alphaId = alpha.Id;
            }
            var repository = new MarketplaceClientRepository();

            // Alpha and Gamma are active, Gamma only through the lease ending today, so a lease
            // ending today still counts as running.
            Assert.Equal(new[] { "Alpha", "Gamma" }, await Names(repository.GetMarketplaceActiveClients(b, null, null, locale, null, null, "Name", 0)));
            // Beta is the only client whose every lease has ended. Delta, with no lease, is in
            // neither list.
            Assert.Equal(new[] { "Beta" }, await Names(repository.GetMarketplacePastClients(b, null, null, locale, null, null, "Name", 0)));
            // The three clients with leases come back in reverse name order, and Delta does not
            // appear.
            Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, await Names(repository.GetMarketplaceAllClients(b, null, null, locale, null, null, "Name", 1)));
            // The filters combine: Alpha and Gamma share the industry, and only Gamma is in Praha.
            Assert.Equal(new[] { "Gamma" }, await Names(repository.GetMarketplaceAllClients(b, new[] { industry }, null, locale, null, new[] { "Praha" }, "Name", 0)));
            // The first asset is leased by Alpha and Gamma. Adding 2 to the following filter
            // leaves Gamma alone, the only client that also leases the asset made with market 2.
            Assert.Equal(new[] { "Gamma" }, await Names(repository.GetMarketplaceAllClients(b, null, new[] { first }, locale, new[] { 2 }, null, "Name", 0)));

            // These results match the second row in city order. Among all clients, Alpha (Brno)
            // comes first and Beta second; among active ones, Alpha then Gamma.
            Assert.Equal(new[] { "Beta" }, await Names(repository.GetMarketplaceAllClients(b, null, null, locale, null, null, "City", 0, 2, 1)));
            Assert.Equal(new[] { "Gamma" }, await Names(repository.GetMarketplaceActiveClients(b, null, null, locale, null, null, "City", 0, 2, 1)));

            // A null broker id still finds Alpha, with the industry name read from the locale row
            // inserted above.
            var found = await repository.GetMarketplaceClientById(null, alphaId, locale);
            Assert.Equal(("Alpha", "Brno", "Banking"), (found.Name, found.City, found.IndustryName));
            // Another broker id gives null for the same client.
            Assert.Null(await repository.GetMarketplaceClientById(b + 1, alphaId, locale));
        }

        /// <summary>
        /// Awaits a repository call and keeps only the names, in result order, for the equality
        /// checks.
        /// </summary>
        private static async Task<string[]> Names(Task<IEnumerable<MarketplaceClient>> clients)
        {
            return (await clients).Select(c => c.Name).ToArray();
        }
    }
}
