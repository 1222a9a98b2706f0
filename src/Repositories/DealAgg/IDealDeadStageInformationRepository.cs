/*
 * Declares the contract for DealDeadStageInformation on the generic int-keyed bases, plus a lookup
 * by id that also takes a localeId.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public interface IDealDeadStageInformationRepository : IRepository, IReadonlyRepository<DealDeadStageInformation, int>, ICreateRepository<DealDeadStageInformation, int>, IDeleteRepository<DealDeadStageInformation, int>, IUpdateRepository<DealDeadStageInformation, int>
    {
        Task<DealDeadStageInformation> GetById(int id, int localeId);
    }
}
