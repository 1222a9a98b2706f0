/*
 * Maps DealTypeLocale rows to the DealTypeLocale table. Each row holds the Value of one DealTypeId
 * for one LocaleId.
 */
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealTypeLocaleMapper : DapperExtensions.Mapper.ClassMapper<DealTypeLocale>
    {
        #region  Central Dispatch

        public DealTypeLocaleMapper()
        {
            Table("DealTypeLocale");
            // Id is identity-generated, so callers leave it unset before an insert.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Value).Column("Value");
            Map(f => f.DealTypeId).Column("DealTypeId");
            Map(f => f.LocaleId).Column("LocaleId");
        }

        #endregion
    }
}
