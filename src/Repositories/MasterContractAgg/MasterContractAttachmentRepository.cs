/*
 * Gives MasterContractAttachment the generic RepositoryBase behaviour, with int as key; the
 * constructor only forwards the connection string name, which defaults to DefaultConnection.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Repositories.MasterContractAgg
{
    public class MasterContractAttachmentRepository :
        RepositoryBase<MasterContractAttachment, MasterContractAttachment, MasterContractAttachment, MasterContractAttachment, int>,
        IMasterContractAttachmentRepository
    {
        public MasterContractAttachmentRepository(string connectionStringName = "DefaultConnection")
             : base(connectionStringName)
        {
        }
    }
}
