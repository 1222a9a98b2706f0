/*
 * Maps the LocalizedLocale entity onto its table for DapperExtensions. Each row stores a Value for
 * the locale given by LocaleId, under the locale given by InLocaleId.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class LocalizedLocaleMapper : ClassMapper<LocalizedLocale>
    {
        public LocalizedLocaleMapper()
        {
            Table("LocalizedLocale");

            // KeyType.Identity means the database assigns Id on insert.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.InLocaleId).Column("InLocaleId");
            Map(f => f.LocaleId).Column("LocaleId");
            Map(f => f.Value).Column("Value");
        }
    }
}
