/*
 * Saves three special symbols on one context, two for a fresh broker id and one for the next id,
 * and reads them by broker and by symbol type.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.SpecialSymbolAgg;
using Melvanex.Domain.Aggregates.SpecialSymbolAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Special symbols by broker, and by type for all brokers or one.
    /// </summary>
    public class SpecialSymbolRepositoryTests
    {
        [Fact]
        public async Task SymbolsAreFoundByBrokerAndByTypeForAllBrokersOrOne()
        {
            var repository = new SpecialSymbolRepository();
            var brokerId = Lease.NewId();
            var symbolType = brokerId;
            using (var context = repository.CreateContext())
            {
                repository.Insert(new SpecialSymbol { BrokerId = brokerId, SymbolTypeId = symbolType, Value = "EUR" }, context);
                repository.Insert(new SpecialSymbol { BrokerId = brokerId, SymbolTypeId = symbolType + 1, Value = "m2" }, context);
                repository.Insert(new SpecialSymbol { BrokerId = brokerId + 1, SymbolTypeId = symbolType, Value = "CZK" }, context);
            }

            Assert.Equal(new[] { "EUR", "m2" }, (await repository.GetAsync(brokerId)).Select(s => s.Value));
            // Without a broker, the type query returns the matches of both brokers in the order
            // they were saved.
            Assert.Equal(new[] { "EUR", "CZK" }, (await repository.GetBySymbolTypeAsync(symbolType)).Select(s => s.Value));
            // With a broker given, the query returns a single symbol rather than a list.
            Assert.Equal("CZK", (await repository.GetBySymbolTypeAsync(symbolType, brokerId + 1)).Value);
            // The second type exists only under brokerId, so asking for it under the other broker
            // gives null.
            Assert.Null(await repository.GetBySymbolTypeAsync(symbolType + 1, brokerId + 1));
        }
    }
}
