/*
 * Maps the DealOptionObject entity onto its table for DapperExtensions. It stores the option and
 * asset object ids and the IsFullyAssigned flag. The name and asset properties are excluded from
 * generated SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealOptionObjectMapper : ClassMapper<DealOptionObject>
    {
        public DealOptionObjectMapper()
        {
            Table("DealOptionObject");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.DealOptionId).Column("DealOptionId");
            Map(f => f.AssetObjectId).Column("AssetObjectId");
            Map(f => f.IsFullyAssigned).Column("IsFullyAssigned");

            // These three properties have no column in DealOptionObject, so they are never written
            // and DapperExtensions reads leave them empty.
            Map(f => f.AssetName).Ignore();
            Map(f => f.AssetObjectName).Ignore();
            Map(f => f.AssetId).Ignore();
        }
    }
}
