/*
 * Maps the DealAttachment entity onto the DealAttachment table for DapperExtensions, with a
 * database-generated Id and every other listed property stored in a column of the same name.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealAttachmentMapper : ClassMapper<DealAttachment>
    {
        public DealAttachmentMapper()
        {
            Table("DealAttachment");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            // DealId stores the owning deal's id as a plain column.
            Map(f => f.DealId).Column("DealId");
            Map(f => f.AttachmentTypeId).Column("AttachmentTypeId");
            Map(f => f.FileName).Column("FileName");
            Map(f => f.FileType).Column("FileType");
            Map(f => f.Url).Column("Url");
            Map(f => f.UploadDate).Column("UploadDate");
        }
    }
}
