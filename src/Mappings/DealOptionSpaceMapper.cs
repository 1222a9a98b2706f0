/*
 * Maps the DealOptionSpace entity onto its table for DapperExtensions. Only its identity key and
 * the DealOptionObjectId and SpaceId links are stored.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealOptionSpaceMapper : ClassMapper<DealOptionSpace>
    {
        public DealOptionSpaceMapper()
        {
            Table("DealOptionSpace");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.DealOptionObjectId).Column("DealOptionObjectId");
            Map(f => f.SpaceId).Column("SpaceId");

            // Name, NumericNumber, RentableArea and TextNumber have no column here, so they are
            // never written and stay unset after DapperExtensions reads.
            Map(f => f.Name).Ignore();
            Map(f => f.NumericNumber).Ignore();
            Map(f => f.RentableArea).Ignore();
            Map(f => f.TextNumber).Ignore();
        }
    }
}
