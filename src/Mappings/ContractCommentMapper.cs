/*
 * Maps contract comments to the ContractComment table, one column per property, with a
 * database-generated Id.
 */
using Melvanex.Domain.Aggregates.ContractCommentAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class ContractCommentMapper : DapperExtensions.Mapper.ClassMapper<ContractComment>
    {
        #region  Central Dispatch

        public ContractCommentMapper()
        {
            Table("ContractComment");
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Body).Column("Body");
            Map(f => f.CreatedAt).Column("CreatedAt");
            Map(f => f.UserId).Column("UserId");
            Map(f => f.BrokerId).Column("BrokerId");
            // BrokerId and MasterContractId are stored as plain values. The mapper builds no join
            // from them.
            Map(f => f.MasterContractId).Column("MasterContractId");
        }

        #endregion
    }
}
