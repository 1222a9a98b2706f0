/*
 * Reads special symbols through the inherited FindAsync. Each method pairs a filter specification
 * from SpecialSymbolSpecifications with ordering by id, selecting by broker, by symbol type, or by
 * both.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.DapperExtentions;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.SpecialSymbolAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.SpecialSymbolAgg
{
    public class SpecialSymbolRepository : RepositoryBase<SpecialSymbol, SpecialSymbol, SpecialSymbol, SpecialSymbol, int>, ISpecialSymbolRepository
    {
        public SpecialSymbolRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {

        }

        public async Task<IEnumerable<SpecialSymbol>> GetAsync(int brokerId)
        {
            return await FindAsync(SpecialSymbolSpecifications.ByBrokerId(brokerId), SpecialSymbolSpecifications.Sorted.ById());
        }

        /// <summary>
        /// Filters on symbol type alone, across every broker, unlike the two-argument overload
        /// below.
        /// </summary>
        public async Task<IEnumerable<SpecialSymbol>> GetBySymbolTypeAsync(int symbolType)
        {
            return await FindAsync(SpecialSymbolSpecifications.BySymbolTypeId(symbolType), SpecialSymbolSpecifications.Sorted.ById());
        }

        public async Task<SpecialSymbol> GetBySymbolTypeAsync(int symbolType, int brokerId)
        {
            // Runs the same id-ordered search and keeps only the first result, or the default
            // value when nothing matches.
            return (await FindAsync(SpecialSymbolSpecifications.ByBrokerAndSymbolTypeId(symbolType, brokerId), SpecialSymbolSpecifications.Sorted.ById())).FirstOrDefault();
        }
        
    }
}
