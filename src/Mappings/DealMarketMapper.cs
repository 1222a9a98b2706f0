/*
 * Maps the DealMarket entity, a deal-to-market link row, onto the DealMarket table. It stores the
 * two ids and excludes the Market object from SQL.
 */
using DapperExtensions.Mapper;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class DealMarketMapper : ClassMapper<DealMarket>
    {
        public DealMarketMapper()
        {
            Table("DealMarket");

            Map(f => f.Id).Key(KeyType.Identity).Column("Id");
            Map(f => f.DealId).Column("DealId");
            Map(f => f.MarketId).Column("MarketId");
            // Market is not a column, so it stays unset after a DapperExtensions read.
            Map(f => f.Market).Ignore();
        }
    }
}
