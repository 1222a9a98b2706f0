/*
 * Maps the AssetObject entity onto the AssetObject table for DapperExtensions. Each persisted
 * property is bound to a column of the same name, Id is the database-generated key, and Asset is
 * left out of generated SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.AssetObjectAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class AssetObjectMapper : ClassMapper<AssetObject>
    {
        public AssetObjectMapper()
        {
            Table("AssetObject");

            // KeyType.Identity means the database assigns Id on insert, so Insert leaves this
            // column out of its INSERT.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");

            Map(f => f.AssetId).Column("AssetId");
            Map(f => f.Name).Column("Name");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.CountryId).Column("CountryId");
            Map(f => f.Street).Column("Street");
            Map(f => f.StreetAddress).Column("StreetAddress");
            Map(f => f.City).Column("City");
            Map(f => f.PostCode).Column("PostCode");
            Map(f => f.IsDisplayOnStackingPlan).Column("IsDisplayOnStackingPlan");

            // Asset has no column of its own, so it is never written and never filled by
            // DapperExtensions reads.
            Map(f => f.Asset).Ignore();
        }
    }
}
