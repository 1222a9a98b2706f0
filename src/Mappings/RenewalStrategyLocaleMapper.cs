/*
 * Maps RenewalStrategyLocale rows to the RenewalStrategyLocale table. Each row holds the Value of
 * one RenewalStrategyId for one LocaleId.
 */
using Melvanex.Domain.Aggregates.MasterContractAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class RenewalStrategyLocaleMapper : DapperExtensions.Mapper.ClassMapper<RenewalStrategyLocale>
    {
        #region  Central Dispatch

        public RenewalStrategyLocaleMapper()
        {
            Table("RenewalStrategyLocale");
            // Id is an identity key, so inserts omit it and take the generated value.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Value).Column("Value");
            Map(f => f.RenewalStrategyId).Column("RenewalStrategyId");
            Map(f => f.LocaleId).Column("LocaleId");
        }

        #endregion
    }
}
