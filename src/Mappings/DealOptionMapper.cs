/*
 * Maps the DealOption entity onto the DealOption table, persisting only its identity Id and the
 * DealId it belongs to.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealOptionMapper : ClassMapper<DealOption>
    {
        public DealOptionMapper()
        {
            Table("DealOption");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            // Only DealId is stored besides the key.
            Map(f => f.DealId).Column("DealId");
        }
    }
}
