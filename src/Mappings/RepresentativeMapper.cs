/*
 * Maps the Representative entity onto the Representative table for DapperExtensions. Every listed
 * property, including the ClientId link and the IsMain and IsBroker flags, goes to a column of the
 * same name, with Id as the database-generated identity key.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.RepresentativeAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class RepresentativeMapper : ClassMapper<Representative>
    {
        public RepresentativeMapper()
        {
            Table("Representative");

            // The database assigns Id on insert, so any preset value is not written.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            // ClientId is stored as a plain column.
            Map(f => f.ClientId).Column("ClientId");
            Map(f => f.Name).Column("Name");
            Map(f => f.MobilePhone).Column("MobilePhone");
            Map(f => f.OfficePhone).Column("OfficePhone");
            Map(f => f.Position).Column("Position");
            Map(f => f.Email).Column("Email");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.CompanyName).Column("CompanyName");
            Map(f => f.IsMain).Column("IsMain");
            Map(f => f.IsBroker).Column("IsBroker");
        }
    }
}
