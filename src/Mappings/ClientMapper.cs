/*
 * Maps the Client entity onto the Client table for DapperExtensions, binding each stored property
 * to a column of the same name. Id is the database-generated identity key, and the Representatives
 * collection is excluded from the generated SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.ClientAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class ClientMapper : ClassMapper<Client>
    {
        public ClientMapper()
        {
            Table("Client");

            // Identity key: the database supplies Id on insert, so any Id set beforehand is not
            // written.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.State).Column("State");
            Map(f => f.Name).Column("Name");
            Map(f => f.CountryId).Column("CountryId");
            Map(f => f.Street).Column("Street");
            Map(f => f.StreetAddress).Column("StreetAddress");
            Map(f => f.City).Column("City");
            Map(f => f.PostCode).Column("PostCode");
            Map(f => f.Notes).Column("Notes");
            Map(f => f.BrokerId).Column("BrokerId");
            // Representatives has no column here, so Insert and Update never touch it and reads
            // leave it unset.
            Map(f => f.Representatives).Ignore();
            Map(f => f.BrokerDatabaseRecordId).Column("BrokerDatabaseRecordId");
            Map(f => f.ShortName).Column("ShortName");
            Map(f => f.IndustryId).Column("IndustryId");
            Map(f => f.Latitude).Column("Latitude");
            Map(f => f.Longitude).Column("Longitude");
        }
    }
}
