/*
 * Declares the client repository contract on the generic int-keyed bases, with lookups scoped by a
 * nullable broker id and a search that can cap its result count.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ClientAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.ClientAgg
{
    public interface IClientRepository : IRepository, IReadonlyRepository<Client, int>, ICreateRepository<Client, int>, IDeleteRepository<Client, int>, IUpdateRepository<Client, int>
    {
        Task<IEnumerable<Client>> FindAllByBrokerIdAsync(int? brokerId);
        Task<Client> FindByIdForBrokerAsync(int id, int? brokerId);
        Task<Client> FindFullClientByIdForBrokerAsync(int id, int? brokerId);
        /// <summary>
        /// This is the only member here that returns its result directly rather than as a Task, so
        /// the call runs synchronously on the caller's thread.
        /// </summary>
        IEnumerable<int> FindClientAssetIds(int clientId);
        /// <summary>
        /// maxResults is nullable, and the search string and broker id are passed separately.
        /// </summary>
        Task<IEnumerable<Client>> Search(string searchString, int? brokerId, int? maxResults);
    }
}
