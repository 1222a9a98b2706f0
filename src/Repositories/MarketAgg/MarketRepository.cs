/*
 * Runs read-only market lookups against the database, each opening its own context through
 * CreateContext and sending one MarketQueries statement with an anonymous parameter object. The
 * context is disposed once the awaited result is back. Basic entity handling comes from
 * RepositoryBase, with Market in all four type slots and int as the key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.MarketAgg;

namespace Melvanex.DataAccess.Repositories.MarketAgg
{
    public class MarketRepository :
        RepositoryBase<Market, Market, Market, Market, int>,
        IMarketRepository
    {
        public MarketRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Market>> Search(string searchString, int? maxResults)
        {
            // The await sits inside the using block, so the context is disposed only after the
            // query task completes, not when the task is first returned.
            using (var ctx = CreateContext())
            {
                return await ctx.QueryAsync<Market>(MarketQueries.MarketSearch, new
                {
                    searchString,
                    maxResults
                });
            }
        }

        /// <inheritdoc />
        public async Task<IEnumerable<Market>> GetAssetsMarkets(int? brokerId)
        {
            using (var ctx = CreateContext())
            {
                return await ctx.QueryAsync<Market>(MarketQueries.GetAssetMarkets, new
                {
                    brokerId
                });
            }
        }

        /// <inheritdoc />
        public async Task<bool> IsPossibleToDelete(int marketId)
        {
            using (var ctx = CreateContext())
            {
                var result = await ctx.QueryAsync<bool>(MarketQueries.CheckIsPossibleToDelete, new
                {
                    MarketId = marketId
                });
                // SingleOrDefault gives false when the query returns no row, and throws if it
                // returns more than one.
                return result.SingleOrDefault();
            }
        }
    }
}
