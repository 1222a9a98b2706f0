using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.SpaceAgg;

namespace Melvanex.DataAccess.Mappings
{
    /// <summary>
    /// Maps FullSpace to the Space table it extends; the related records it carries are read by
    /// the repository's own queries and never written.
    /// </summary>
    public sealed class FullSpaceMapper : ClassMapper<FullSpace>
    {
        public FullSpaceMapper()
        {
            Table("Space");

            // Identity key, assigned by the database on insert.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.AssetId).Column("AssetId");
            Map(f => f.AssetObjectId).Column("AssetObjectId");
            Map(f => f.FloorId).Column("FloorId");
            Map(f => f.SpaceTypeId).Column("SpaceTypeId");
            Map(f => f.Name).Column("Name");
            Map(f => f.NumericNumber).Column("NumericNumber");
            Map(f => f.TextNumber).Column("TextNumber");
            Map(f => f.RentableArea).Column("RentableArea");
            Map(f => f.AskingPrice).Column("AskingPrice");

            Map(f => f.Floor).Ignore();
            Map(f => f.AssetObject).Ignore();
            Map(f => f.Asset).Ignore();
            Map(f => f.Contract).Ignore();
            Map(f => f.Contracts).Ignore();
            Map(f => f.SpaceTypeName).Ignore();
        }
    }
}
