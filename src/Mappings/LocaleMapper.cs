/*
 * Maps the Locale entity onto the Locale table, persisting its identity Id and LanguageCode.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class LocaleMapper : ClassMapper<Locale>
    {
        public LocaleMapper()
        {
            Table("Locale");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            // LanguageCode is stored in a column of the same name.
            Map(f => f.LanguageCode).Column("LanguageCode");
        }
    }
}
