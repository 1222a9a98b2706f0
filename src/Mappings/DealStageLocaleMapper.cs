/*
 * Maps DealStageLocale rows to the DealStageLocale table. Each row holds the Value of one
 * DealStageId for one LocaleId.
 */
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealStageLocaleMapper : DapperExtensions.Mapper.ClassMapper<DealStageLocale>
    {
        #region  Central Dispatch

        public DealStageLocaleMapper()
        {
            Table("DealStageLocale");
            // Id is identity-generated, so callers leave it unset before an insert.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Value).Column("Value");
            Map(f => f.DealStageId).Column("DealStageId");
            Map(f => f.LocaleId).Column("LocaleId");
        }

        #endregion
    }
}
