/*
 * Maps SpaceAvailabilityStats records to the SpaceAvailabilityStats table. Each record holds a
 * Date, the total available area, the total spaces area, a BrokerId and an AssetId.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.SpaceAvailabilityAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class SpaceAvailabilityStatsMapper : ClassMapper<SpaceAvailabilityStats>
    {
        #region  Central Dispatch

        public SpaceAvailabilityStatsMapper()
        {
            Table("SpaceAvailabilityStats");
            // Key and KeyType are written unqualified here because the DapperExtensions.Mapper
            // namespace is imported.
            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.Date).Column("Date");
            // Both area totals are stored as given. No ratio or difference between them is
            // computed or kept.
            Map(f => f.TotalAvailableArea).Column("TotalAvailableArea");
            Map(f => f.TotalSpacesArea).Column("TotalSpacesArea");
            Map(f => f.BrokerId).Column("BrokerId");
            Map(f => f.AssetId).Column("AssetId");
        }

        #endregion
    }
}
