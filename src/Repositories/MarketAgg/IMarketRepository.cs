/*
 * Declares the market repository contract on the generic int-keyed bases, plus a
 * delete-eligibility check, a capped search and a broker-scoped market list.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MarketAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.MarketAgg
{
    public interface IMarketRepository : IRepository, IReadonlyRepository<Market, int>, ICreateRepository<Market, int>, IDeleteRepository<Market, int>, IUpdateRepository<Market, int>
    {
        /// <summary>
        /// Returns a bool for a market id, so callers can check it before calling the inherited
        /// delete.
        /// </summary>
        Task<bool> IsPossibleToDelete(int marketId);
        Task<IEnumerable<Market>> Search(string searchString, int? maxResults);
        Task<IEnumerable<Market>> GetAssetsMarkets(int? brokerId);
    }
}
