/*
 * Maps IndustryLocale rows to the IndustryLocale table. Each row holds the translated Value of one
 * IndustryId for one LocaleId.
 */
using Melvanex.Domain.Aggregates.IndustryAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class IndustryLocaleMapper : DapperExtensions.Mapper.ClassMapper<IndustryLocale>
    {
        #region  Central Dispatch

        public IndustryLocaleMapper()
        {
            Table("IndustryLocale");
            // Id is an identity column, so the database supplies it and inserts never write it.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.LocaleId).Column("LocaleId");
            Map(f => f.IndustryId).Column("IndustryId");
            Map(f => f.Value).Column("Value");
        }

        #endregion
    }
}
