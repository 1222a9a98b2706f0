/*
 * Holds one space's lease under a master contract; the money and renewal fields are nullable and
 * may be left unset, while the ids are value types that default to zero.
 */
using System;
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.Domain.Aggregates.ContractAgg
{
    /// <summary>
    /// The lease of one space under a master contract, with its costs and renewal terms.
    /// </summary>
    public class Contract : AggregateRoot
    {
        public decimal? AdditionalCosts { get; set; }
        public int BrokerId { get; set; }
        public decimal? GarageMonthlyRentCost { get; set; }
        public decimal? GarageMonthlyRentCostPerGarage { get; set; }
        public decimal? OtherCosts { get; set; }
        public int SpaceId { get; set; }
        public decimal? SpaceMonthlyRentCostPerMeter { get; set; }
        public decimal? VATCosts { get; set; }
        public int MasterContractId { get; set; }
        public MasterContract MasterContract { get; set; }
        public DateTime? RenewalEndDate { get; set; }
        public DateTime? RenewalTill { get; set; }
        public int? RenewalValue { get; set; }
        /// <summary>
        /// Unlike the other amounts, this is not nullable, so an unset area reads as 0.
        /// </summary>
        public decimal RentableArea { get; set; }
        public int? SpaceTypeId { get; set; }
    }
}
