/*
 * Declares a read-only contract that loads FullDeal objects, either one by id with a broker scope
 * or all deals for a client, both with a localeId.
 */
using System.Threading.Tasks;
using Melvanex.Domain.Aggregates.DealAgg;

using System.Collections.Generic;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IFullDealRepository
    {
        Task<FullDeal> GetAsync(int id, int? brokerId, int localeId);
        Task<IEnumerable<FullDeal>> GetByClientIdAsync(int clientId, int localeId);
    }
}
