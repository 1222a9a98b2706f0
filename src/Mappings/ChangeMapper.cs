/*
 * Maps journal Change entries to the Journal table. Each entry records one PropertyName change on
 * one entity, identified by EntityType and EntityId, with its old and new values, ChangeType,
 * UserId, Timestamp and CorrelationId.
 */
using Melvanex.Domain.Aggregates.JournalAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class ChangeMapper : DapperExtensions.Mapper.ClassMapper<Change>
    {
        #region  Central Dispatch

        public ChangeMapper()
        {
            // The table name differs from the class name. Without this call, DapperExtensions
            // would default to a table named Change.
            Table("Journal");
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Timestamp).Column("Timestamp");
            Map(f => f.UserId).Column("UserId");
            Map(f => f.ChangeType).Column("ChangeType");
            Map(f => f.EntityId).Column("EntityId");
            Map(f => f.EntityType).Column("EntityType");
            Map(f => f.NewValue).Column("NewValue");
            Map(f => f.OldValue).Column("OldValue");
            Map(f => f.PropertyName).Column("PropertyName");
            // CorrelationId is stored as a plain column. Nothing here groups the entries that
            // share it.
            Map(f => f.CorrelationId).Column("CorrelationId");
        }

        #endregion
    }
}
