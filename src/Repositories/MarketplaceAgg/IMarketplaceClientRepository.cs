/*
 * Declares the marketplace client contract. It has three client listings, active, past and all,
 * each taking the same filters: broker, industries, assets, locale, markets, cities and a sort.
 * Each listing is overloaded with and without trailing page number and size parameters. A separate
 * lookup returns one MarketplaceClient by client id, using the same broker and locale scope.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MarketplaceAgg;

using System.Collections.Generic;

namespace Melvanex.DataAccess.Repositories.MarketplaceAgg
{
    public interface IMarketplaceClientRepository : IRepository
    {
        /// <summary>
        /// Paged variant; its parameters match the past and all listings position for position.
        /// </summary>
        Task<IEnumerable<MarketplaceClient>> GetMarketplaceActiveClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize);
        Task<IEnumerable<MarketplaceClient>> GetMarketplacePastClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize);
        Task<IEnumerable<MarketplaceClient>> GetMarketplaceAllClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection, int pageNumber, int pageSize);

        /// <summary>
        /// Unpaged variant of the active listing. It has the same filters and sort as the paged
        /// one, minus pageNumber and pageSize.
        /// </summary>
        Task<IEnumerable<MarketplaceClient>> GetMarketplaceActiveClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection);
        Task<IEnumerable<MarketplaceClient>> GetMarketplacePastClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection);
        Task<IEnumerable<MarketplaceClient>> GetMarketplaceAllClients(int? brokerId, int[] industries, int[] assets, int localeId, int[] markets, string[] cities, string sortField, int sortDirection);

        /// <summary>
        /// The broker id comes first and the client id second, which is the opposite of most
        /// lookups in these repositories.
        /// </summary>
        Task<MarketplaceClient> GetMarketplaceClientById(int? brokerId, int clientId, int localeId);
    }
}
