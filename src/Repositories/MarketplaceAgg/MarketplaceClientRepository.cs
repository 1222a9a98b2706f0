/*
 * Reads marketplace client listings for three queries, active, past and all clients, each in a
 * paged and an unpaged overload, plus a lookup of one client by id. Every method opens a fresh
 * context through CreateContext and turns each filter array into a 1/0 presence flag. It then
 * passes the filters, locale and sort settings as named parameters and disposes the context before
 * returning. Paged overloads differ from unpaged ones only in the query they run and the two
 * paging values they add.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Dapper;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Aggregates.MarketplaceAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.MarketplaceAgg
{
    public class MarketplaceClientRepository : IMarketplaceClientRepository
    {
        #region Constructor
        /// <summary>
        /// Connection string name kept for CreateContext; no connection is held between calls.
        /// </summary>
        private readonly string _connectionStringName;

        public MarketplaceClientRepository(
            string connectionStringName = "DefaultConnection")
        {
            _connectionStringName = connectionStringName;
        }
        #endregion

        /// <summary>
        /// Filters by the industry, asset, market and city arrays and the locale. Results are
        /// ordered by sortField and sortDirection, and one page of active clients is returned.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplaceActiveClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize)
        {
            using (var ctx = CreateContext())
            {
                // Each flag is 0 when its array is null or has no items and 1 otherwise. So
                // industries = null and industries = [] both send industriesAny = 0, while [3]
                // sends 1.
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplaceActiveClients,
                    new { brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny, localeId, sortField, sortDirection, pageNumber = (pageNumber - 1) * pageSize, pageSize });
                return result;
            }
        }
        
        /// <summary>
        /// Same flag and offset handling as the paged active query, run against the past clients
        /// query.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplacePastClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize)
        {
            using (var ctx = CreateContext())
            {
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplacePastClients,
                    new
                    {
                        brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny,
                        localeId, sortField, sortDirection, pageNumber = (pageNumber - 1) * pageSize, pageSize
                    });
                return result;
            }
        }

        /// <summary>
        /// Same flag and offset handling once more, this time for the all-clients query.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplaceAllClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize)
        {
            using (var ctx = CreateContext())
            {
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplaceAllClients,
                    new
                    {
                        brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny,
                        localeId, sortField, sortDirection, pageNumber = (pageNumber - 1) * pageSize, pageSize
                    });
                return result;
            }
        }

        /// <summary>
        /// Unpaged overload: the filters and sort are the same, but no offset or page size is sent,
        /// and the query has no paging.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplaceActiveClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection)
        {
            using (var ctx = CreateContext())
            {
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplaceActiveClientsWithoutPaging,
                    new { brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny, localeId, sortField, sortDirection});
                return result;
            }
        }

        /// <summary>
        /// Unpaged past clients query with the same flag computation as its paged counterpart.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplacePastClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection)
        {
            using (var ctx = CreateContext())
            {
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplacePastClientsWithoutPaging,
                    new
                    {
                        brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny,
                        localeId, sortField, sortDirection
                    });
                return result;
            }
        }

        /// <summary>
        /// Unpaged all-clients query; the flags are built the same way and only the paging values
        /// are absent.
        /// </summary>
        public async Task<IEnumerable<MarketplaceClient>> GetMarketplaceAllClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection)
        {
            using (var ctx = CreateContext())
            {
                var industriesAny = industries == null || industries.Length == 0 ? 0 : 1;
                var assetsAny = assets == null || assets.Length == 0 ? 0 : 1;
                var marketsAny = markets == null || markets.Length == 0 ? 0 : 1;
                var citiesAny = cities == null || cities.Length == 0 ? 0 : 1;
                var result = await ctx.QueryAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplaceAllClientsWithoutPaging,
                    new
                    {
                        brokerId, industries, industriesAny, assets, assetsAny, markets, marketsAny, cities, citiesAny,
                        localeId, sortField, sortDirection
                    });
                return result;
            }
        }

        /// <summary>
        /// Looks up one client by id for the given broker and locale. It returns null when the
        /// query yields no row.
        /// </summary>
        public async Task<MarketplaceClient> GetMarketplaceClientById(int? brokerId, int clientId, int localeId)
        {
            using (var ctx = CreateContext())
            {
                var result = await ctx.QueryFirstOrDefaultAsync<MarketplaceClient>(
                    MarketplaceClientQueries.GetMarketplaceClientById,
                    new { brokerId, clientId, localeId });
                return result;
            }
        }

        /// <summary>
        /// Creates a new context on each call from the stored connection string name. The caller
        /// owns that context and must dispose it, as every method here does with a using block.
        /// </summary>
        public IDbContext CreateContext()
        {
            return new DbContext(_connectionStringName);
        }

        /// <summary>
        /// Left empty because the repository keeps no open context; each method disposes its own.
        /// </summary>
        public void Dispose()
        {
            
        }
        
    }
}
