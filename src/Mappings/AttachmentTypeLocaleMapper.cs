/*
 * Maps AttachmentTypeLocale rows to the AttachmentTypeLocale table. Each row holds the Value of
 * one AttachmentTypeId in one LocaleId.
 */
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class AttachmentTypeLocaleMapper : DapperExtensions.Mapper.ClassMapper<AttachmentTypeLocale>
    {
        #region  Central Dispatch

        public AttachmentTypeLocaleMapper()
        {
            Table("AttachmentTypeLocale");
            // As an identity key, Id is left out of inserted columns and filled from the value the
            // database generates.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.LocaleId).Column("LocaleId");
            Map(f => f.AttachmentTypeId).Column("AttachmentTypeId");
            Map(f => f.Value).Column("Value");
        }

        #endregion
    }
}
