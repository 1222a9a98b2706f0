/*
 * Checks ExportDataRepository.GetDeals on a DealScene: the order by area, part names in the
 * requested locale, and the switch that brings back the dead deal.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.ExportDataAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The deal export.
    /// </summary>
    public class ExportDataRepositoryTests
    {
        [Fact]
        public async Task GetDealsExportsTheSortedDealsWithTheirPartsNamedInTheLocale()
        {
            var s = new DealScene();
            var repository = new ExportDataRepository();

            // Filters on industry 7, the scene client's industry. With the last argument false the
            // dead deal is left out, and the area order gives 200-300, 150, then 100 m2.
            var deals = (await repository.GetDeals(s.BrokerId, null, null, new[] { 7 }, null, null, null, "Area", 1, 2, null, null, false)).ToList();
            Assert.Equal(new[] { s.LargeDealId, s.LiveDealId, s.ExecutedDealId }, deals.Select(d => d.Id));
            var live = deals[1];
            Assert.Equal(new[] { "Client", "Novy najem", "Kancelar", "Rep" },
                new[] { live.ClientName, live.DealTypeName, live.SpaceTypes.Single().Name, live.Representatives.Single().Details.Name });
            Assert.Equal(s.MarketId, live.Markets.Single().Market.Id);
            // The range deal has no market rows, and the export gives null for them rather than an
            // empty list.
            Assert.Null(deals[0].Markets);
            // With true at the end and 1 as the second argument, the dead deal is the only match.
            Assert.Equal(s.DeadDealId, (await repository.GetDeals(s.BrokerId, new[] { 1 }, null, null, null, null, null, "Area", 0, 1, null, null, true)).Single().Id);
        }
    }
}
