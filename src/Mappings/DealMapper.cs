/*
 * Maps the Deal entity onto the Deal table for DapperExtensions. Id is the identity key, and
 * dates, area bounds, stage and type ids and the per-stage LastSet…StageAt timestamps map to
 * columns of the same name. IsDeleted, MasterContract, LastComment and LastChange are excluded, so
 * they must be filled or saved by other code.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealMapper : ClassMapper<Deal>
    {
        public DealMapper()
        {
            Table("Deal");

            // KeyType.Identity makes the database assign Id, so Insert omits it from the column
            // list.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.ClientId).Column("ClientId");
            Map(f => f.DateCreated).Column("DateCreated");
            Map(f => f.StartDate).Column("StartDate");
            Map(f => f.RentableAreaMin).Column("RentableAreaMin");
            Map(f => f.RentableAreaMax).Column("RentableAreaMax");
            Map(f => f.RentableAreaDiscrete).Column("RentableAreaDiscrete");
            Map(f => f.DealStageId).Column("DealStageId");
            Map(f => f.DealTypeId).Column("DealTypeId");
            Map(f => f.DateDead).Column("DateDead");
            Map(f => f.DateExecuted).Column("DateExecuted");
            Map(f => f.LeadUserId).Column("LeadUserId");
            Map(f => f.LastSetExecutedStageAt).Column("LastSetExecutedStageAt");
            // IsDeleted is excluded, so updating a Deal through this mapper never changes a
            // deleted flag in the Deal table.
            Map(f => f.IsDeleted).Ignore();
            Map(f => f.LastSetInquiryStageAt).Column("LastSetInquiryStageAt");
            Map(f => f.LastSetNegotiatingStageAt).Column("LastSetNegotiatingStageAt");
            Map(f => f.LastSetUnderOfferStageAt).Column("LastSetUnderOfferStageAt");
            Map(f => f.LastSetViewingStageAt).Column("LastSetViewingStageAt");
            // The master contract link is stored only as this id; the MasterContract object is
            // excluded on the following line.
            Map(f => f.MasterContractId).Column("MasterContractId");
            Map(f => f.MasterContract).Ignore();
            // LastComment and LastChange have no column in Deal and are never read or written by
            // DapperExtensions.
            Map(f => f.LastComment).Ignore();
            Map(f => f.LastChange).Ignore();
        }
    }
}
