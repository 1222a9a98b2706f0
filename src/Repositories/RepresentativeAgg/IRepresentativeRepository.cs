/*
 * Declares the representative repository contract on the generic int-keyed bases, plus a search
 * limited to one client.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.RepresentativeAgg
{
    public interface IRepresentativeRepository : IRepository, IReadonlyRepository<Representative, int>, ICreateRepository<Representative, int>, IDeleteRepository<Representative, int>, IUpdateRepository<Representative, int>
    {
        /// <summary>
        /// The client id is required, while the broker id and the result cap are nullable.
        /// </summary>
        Task<IEnumerable<Representative>> Search(int clientId, string searchString, int? brokerId, int? maxResults);
    }
}
