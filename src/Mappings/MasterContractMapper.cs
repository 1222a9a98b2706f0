/*
 * Maps MasterContract objects to the MasterContract table so that DapperExtensions can generate
 * their SQL. Each stored property goes to a column of the same name.
 */
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class MasterContractMapper : DapperExtensions.Mapper.ClassMapper<MasterContract>
    {
        #region  Central Dispatch

        public MasterContractMapper()
        {
            Table("MasterContract");
            // An identity key is assigned by the database, so DapperExtensions leaves Id out of
            // the inserted columns and reads the generated value back after an insert.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.ClientId).Column("ClientId");
            Map(f => f.ContractNumber).Column("ContractNumber");
            Map(f => f.EndsAt).Column("EndsAt");
            Map(f => f.StartsAt).Column("StartsAt");
            // Client is an object, not a column. Ignore keeps it out of every generated statement,
            // so a loaded contract never has it filled from the row.
            Map(f => f.Client).Ignore();
            Map(f => f.RenewalEndDate).Column("RenewalEndDate");
            Map(f => f.RenewalTill).Column("RenewalTill");
            Map(f => f.RenewalValue).Column("RenewalValue");
            Map(f => f.IsArchived).Column("IsArchived");
            Map(f => f.RenewalStrategyId).Column("RenewalStrategyId");
        }

        #endregion
    }
}
