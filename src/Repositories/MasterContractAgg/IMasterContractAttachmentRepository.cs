using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    /// <summary>
    /// Repository for master contract attachment rows, with the base operations only.
    /// </summary>
    public interface IMasterContractAttachmentRepository : IRepository, IReadonlyRepository<MasterContractAttachment, int>, ICreateRepository<MasterContractAttachment, int>, IDeleteRepository<MasterContractAttachment, int>, IUpdateRepository<MasterContractAttachment, int>
    {
    }
}
