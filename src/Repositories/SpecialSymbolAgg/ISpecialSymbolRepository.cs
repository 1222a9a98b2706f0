/*
 * Declares the contract for SpecialSymbol entities keyed by int, with lookups by symbol type and
 * by broker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpecialSymbolAgg;

namespace Melvanex.DataAccess.Repositories.SpecialSymbolAgg
{
    public interface ISpecialSymbolRepository: IRepository, IDisposable,
        IReadonlyRepository<SpecialSymbol, int>,
		ICreateRepository<SpecialSymbol, int>,
		IDeleteRepository<SpecialSymbol, int>,
		IUpdateRepository<SpecialSymbol, int>
	{
        /// <summary>
        /// The two GetBySymbolTypeAsync overloads differ in result: with a brokerId it returns a
        /// single SpecialSymbol, without one it returns a collection.
        /// </summary>
        Task<SpecialSymbol> GetBySymbolTypeAsync(int symbolType, int brokerId);
        Task<IEnumerable<SpecialSymbol>> GetBySymbolTypeAsync(int symbolType);
        /// <summary>
        /// Returns a collection given only a required brokerId.
        /// </summary>
        Task<IEnumerable<SpecialSymbol>> GetAsync(int brokerId);
    }
}
