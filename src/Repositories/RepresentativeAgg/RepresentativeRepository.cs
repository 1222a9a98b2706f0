/*
 * Adds a representative search to the generic RepositoryBase behaviour. The search opens its own
 * context and sends one RepresentativeQueries statement.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.DataAccess.Repositories.RepresentativeAgg
{
    public class RepresentativeRepository :
        RepositoryBase<Representative, Representative, Representative, Representative, int>,
        IRepresentativeRepository
    {
        public RepresentativeRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }

        /// <inheritdoc />
        public async Task<IEnumerable<Representative>> Search(int clientId, string searchString, int? brokerId, int? maxResults)
        {
            using (var ctx = CreateContext())
            {
                // All four arguments reach the query unchanged, so a null brokerId or maxResults
                // arrives as a null parameter; clientId is always given.
                return await ctx.QueryAsync<Representative>(RepresentativeQueries.RepresentativeSearch, new
                {
                    clientId,
                    searchString,
                    brokerId,
                    maxResults
                });
            }
        }
    }
}
