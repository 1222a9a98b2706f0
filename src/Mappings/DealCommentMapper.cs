/*
 * Maps deal comments to the DealComment table: body, creation time, author UserId and the DealId
 * they belong to.
 */
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealCommentMapper : DapperExtensions.Mapper.ClassMapper<DealComment>
    {
        #region  Central Dispatch

        public DealCommentMapper()
        {
            Table("DealComment");
            // The database generates Id on insert, and it is read back into the comment.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Body).Column("Body");
            Map(f => f.CreatedAt).Column("CreatedAt");
            Map(f => f.UserId).Column("UserId");
            Map(f => f.DealId).Column("DealId");
        }

        #endregion
    }
}
