/*
 * Maps Market objects to the Market table, storing only an identity Id and a Name.
 */
using Melvanex.Domain.Aggregates.MarketAgg;

namespace Melvanex.DataAccess.Mappings
{
    public sealed class MarketMapper : DapperExtensions.Mapper.ClassMapper<Market>
    {
        #region  Central Dispatch

        public MarketMapper()
        {
            Table("Market");
            // Inserts omit Id and read back the value the database assigns.
            Map(f => f.Id).Key(DapperExtensions.Mapper.KeyType.Identity).Column("Id");
            Map(f => f.Name).Column("Name");
        }

        #endregion
    }
}
