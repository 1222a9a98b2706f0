/*
 * Maps the Contract entity onto the Contract table for DapperExtensions. Cost, renewal and area
 * properties go to columns of the same name. The self-reference through MasterContractId is stored
 * only as the id, and the MasterContract object itself is excluded from SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.ContractAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class ContractMapper : ClassMapper<Contract>
    {
        public ContractMapper()
        {
            Table("Contract");

            // The database generates Id on insert because the key is mapped as KeyType.Identity.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.AdditionalCosts).Column("AdditionalCosts");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.GarageMonthlyRentCost).Column("GarageMonthlyRentCost");
            Map(f => f.GarageMonthlyRentCostPerGarage).Column("GarageMonthlyRentCostPerGarage");
            Map(f => f.OtherCosts).Column("OtherCosts");
            Map(f => f.SpaceId).Column("SpaceId");
            Map(f => f.SpaceMonthlyRentCostPerMeter).Column("SpaceMonthlyRentCostPerMeter");
            Map(f => f.VATCosts).Column("VATCosts");
            Map(f => f.MasterContractId).Column("MasterContractId");
            // Only MasterContractId is persisted; the MasterContract object stays out of every
            // generated statement and is not filled on reads.
            Map(f => f.MasterContract).Ignore();
            Map(f => f.RenewalEndDate).Column("RenewalEndDate");
            Map(f => f.RenewalTill).Column("RenewalTill");
            Map(f => f.RenewalValue).Column("RenewalValue");
            Map(f => f.RentableArea).Column("RentableArea");
            Map(f => f.SpaceTypeId).Column("SpaceTypeId");
        }
    }
}
