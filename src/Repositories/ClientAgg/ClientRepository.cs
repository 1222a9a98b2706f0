/*
 * Reads clients for a broker: two methods use the base class's specification lookups sorted by id,
 * while the others run named queries on a context they create and dispose. The full-client read
 * joins a client with its representatives and folds the rows into one Client; the remaining
 * methods return a client's asset ids or a search capped by a maximum result count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.ClientAgg;
using Melvanex.Domain.Specifications;
using Dapper;

namespace Melvanex.DataAccess.Repositories.ClientAgg
{
    public class ClientRepository : RepositoryBase<Client, Client, Client, Client, int>, IClientRepository
    {
        #region Constructor

        public ClientRepository(string connectionStringName = DataAccessConstants.DefaultConnectionName)
            : base(connectionStringName)
        { }

        #endregion

        #region IClientRepository Members

        public async Task<IEnumerable<Client>> FindAllByBrokerIdAsync(int? brokerId)
        {
            return await FindAsync(
                ClientSpecifications.Any(brokerId),
                sort: ClientSpecifications.Sorted.ById()
            );
        }

        /// <summary>
        /// The specification pairs the id with the optional broker id, and the same id sort as the
        /// list lookup is applied.
        /// </summary>
        public async Task<Client> FindByIdForBrokerAsync(int id, int? brokerId)
        {
            return await FindSingleAsync(
                ClientSpecifications.ByIdAndBroker(id, brokerId),
                sort: ClientSpecifications.Sorted.ById()
            );
        }

        public async Task<Client> FindFullClientByIdForBrokerAsync(int id, int? brokerId)
        {
            var lookup = new Dictionary<int, Client>();


            using (IDbContext ctx = CreateContext())
            {
                // With no broker id the query without a broker filter is used; the BrokerId
                // parameter is still passed, as null.
                string query = brokerId.HasValue
                    ? ClientQueries.ClientGetByIdAndBrokerId
                    : ClientQueries.ClientGetById;

                await ctx.QueryAsync<Client, Domain.Aggregates.RepresentativeAgg.Representative, Client>(query,
                    (c, r) =>

                    {
                        Client clientItem;
                        // Each joined row repeats the client, so only its first instance is kept
                        // and later rows just add their representative to it.
                        if (!lookup.TryGetValue(c.Id, out clientItem))
                            lookup.Add(c.Id, clientItem = c);
                        // A row without a representative gives a null r, which is skipped so the
                        // client is still returned.
                        if (r != null)
                        {
                            // Each representative gets ClientId and BrokerId copied from the
                            // client row it was joined with.
                            r.ClientId = c.Id;
                            r.BrokerId = c.BrokerId;
                            clientItem.Representatives.Add(r);
                        }
                        return c;
                    }, new {Id = id, BrokerId = brokerId}, splitOn: "Id");



                // No matching row leaves the lookup empty, so null is returned.
                return lookup.Values.FirstOrDefault();
            }

        }

        public IEnumerable<int> FindClientAssetIds(int clientId)
        {
            using (var ctx = this.CreateContext())
            {
                return ctx.Query<int>(ClientQueries.ClientAssetIdsByClientId, new { ClientId = clientId});
            }
        }

        public async Task<IEnumerable<Client>> Search(string searchString, int? brokerId, int? maxResults)
        {
            using (var ctx = this.CreateContext())
            {
                return await ctx.QueryAsync<Client>(ClientQueries.ClientSearch,
                    new { SearchString = searchString, BrokerId = brokerId, MaxResults = maxResults });
            }
        }

        #endregion
    }
}
