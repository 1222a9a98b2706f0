/*
 * Maps the DealDeadStageInformation entity onto its table for DapperExtensions. Outcome and reason
 * are stored only as ids. Their object forms, along with UserId, UserName and TimeStamp, are
 * excluded from generated SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealDeadStageInformationMapper : ClassMapper<DealDeadStageInformation>
    {
        public DealDeadStageInformationMapper()
        {
            Table("DealDeadStageInformation");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.DealId).Column("DealId");
            Map(f => f.DealDeadStageOutcomeId).Column("DealDeadStageOutcomeId");
            // Only the outcome and reason ids are written; their objects are not loaded by
            // DapperExtensions reads.
            Map(f => f.DealDeadStageOutcome).Ignore();
            Map(f => f.DealDeadStageReasonId).Column("DealDeadStageReasonId");
            Map(f => f.DealDeadStageReason).Ignore();
            Map(f => f.Notes).Column("Notes");
            // These three properties have no column here, so Insert and Update never write them
            // and reads leave them at their defaults.
            Map(f => f.UserId).Ignore();
            Map(f => f.UserName).Ignore();
            Map(f => f.TimeStamp).Ignore();
        }
    }
}
