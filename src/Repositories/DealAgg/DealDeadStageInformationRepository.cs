/*
 * Adds a locale-aware lookup of DealDeadStageInformation, read with SQL from DealQueries, to the
 * generic RepositoryBase operations.
 */
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealDeadStageInformationRepository :
        RepositoryBase<DealDeadStageInformation, DealDeadStageInformation, DealDeadStageInformation,
            DealDeadStageInformation, int>,
        IDealDeadStageInformationRepository
    {
        public DealDeadStageInformationRepository(string connectionStringName = "DefaultConnection") : base(
            connectionStringName)
        {
        }

        /// <summary>
        /// id and localeId are bound under their own names; the query may return several rows, but
        /// only the first is kept, and null comes back when none match.
        /// </summary>
        public async Task<DealDeadStageInformation> GetById(int id, int localeId)
        {
            using (var ctx = CreateContext())
            {
                return (await ctx.QueryAsync<DealDeadStageInformation>(
                    DealQueries.GetDeadDealInformation,
                    new
                    { id, localeId })).FirstOrDefault();
            }
        }
    }
}
