using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.AssetAgg;

namespace Melvanex.DataAccess.Mappings
{
    /// <summary>
    /// Maps Asset to the Asset table; its landlords are rows of their own.
    /// </summary>
    public sealed class AssetMapper : ClassMapper<Asset>
    {
        public AssetMapper()
        {
            Table("Asset");

            // Identity key, assigned by the database on insert.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.MarketId).Column("MarketId");
            Map(f => f.Name).Column("Name");
            Map(f => f.CountryId).Column("CountryId");
            Map(f => f.Street).Column("Street");
            Map(f => f.StreetAddress).Column("StreetAddress");
            Map(f => f.City).Column("City");
            Map(f => f.PostCode).Column("PostCode");
            Map(f => f.State).Column("State");

            // Landlords live in AssetLandlord; the repository attaches them after a read.
            Map(f => f.Landlords).Ignore();
        }
    }
}
