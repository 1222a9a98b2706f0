/*
 * Maps DealRepresentative rows, which pair a DealId with a RepresentativeId, to the
 * DealRepresentative table.
 */
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealRepresentativeMapper : DapperExtensions.Mapper.ClassMapper<DealRepresentative>
    {
        #region  Central Dispatch

        public DealRepresentativeMapper()
        {
            Table("DealRepresentative");
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.DealId).Column("DealId");
            // DealClientId and RepresentativeClientId are ignored, so generated inserts and
            // updates never write them and generated selects never fill them.
            Map(f => f.DealClientId).Ignore();
            Map(f => f.RepresentativeId).Column("RepresentativeId");
            Map(f => f.RepresentativeClientId).Ignore();
        }

        #endregion
    }
}
