/*
 * Maps the DealSpaceType entity, a link between a deal and a space type, onto the DealSpaceType
 * table. It stores the ids and excludes the SpaceType object.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealSpaceTypeMapper : ClassMapper<DealSpaceType>
    {
        public DealSpaceTypeMapper()
        {
            Table("DealSpaceType");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.DealId).Column("DealId");
            Map(f => f.SpaceTypeId).Column("SpaceTypeId");
            // SpaceType is not persisted and is left unset on reads.
            Map(f => f.SpaceType).Ignore();
        }
    }
}
