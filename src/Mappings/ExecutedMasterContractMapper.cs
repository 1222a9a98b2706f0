/*
 * Maps ExecutedMasterContract objects to the ExecutedMasterContract table. Client, deal and master
 * contract ids, contract number and dates are stored as columns of the same names.
 */
using Melvanex.Domain.Aggregates.ExecutedDealAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class ExecutedMasterContractMapper : DapperExtensions.Mapper.ClassMapper<ExecutedMasterContract>
    {
        #region  Central Dispatch

        public ExecutedMasterContractMapper()
        {
            Table("ExecutedMasterContract");
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.ClientId).Column("ClientId");
            // Client and Contracts are not columns. Ignore keeps both out of every generated
            // statement, so they are never filled from a loaded row.
            Map(f => f.Client).Ignore();
            Map(f => f.ContractNumber).Column("ContractNumber");
            Map(f => f.Contracts).Ignore();
            Map(f => f.DateExecuted).Column("DateExecuted");
            Map(f => f.DealId).Column("DealId");
            Map(f => f.EndsAt).Column("EndsAt");
            // MasterContractId and DealId are stored as plain values. The mapper generates no join
            // from them.
            Map(f => f.MasterContractId).Column("MasterContractId");
            Map(f => f.StartsAt).Column("StartsAt");
        }

        #endregion
    }
}
