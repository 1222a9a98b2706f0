/*
 * Builds DapperExtensions predicates over SpecialSymbol rows by broker, by symbol type, or both
 * joined with And, and a sort by ascending Id.
 */
using System.Collections.Generic;
using DapperExtensions;
using Melvanex.Domain.Aggregates.SpecialSymbolAgg;

namespace Melvanex.Domain.Specifications
{
    /// <summary>
    /// Predicates and sort orders over special symbols, by broker, by symbol type or by both.
    /// </summary>
    public static class SpecialSymbolSpecifications
    {
        public static IPredicate ByBrokerId(int brokerId)
        {
            return Predicates.Field<SpecialSymbol>(s => s.BrokerId, Operator.Eq, brokerId);
        }

        public static IPredicate BySymbolTypeId(int symbolTypeId)
        {
            return Predicates.Field<SpecialSymbol>(s => s.SymbolTypeId, Operator.Eq, symbolTypeId);
        }

        /// <summary>
        /// Takes the symbol type first and the broker second; both are int, so swapped arguments
        /// still compile. Example: (3, 1) matches BrokerId = 1 AND SymbolTypeId = 3.
        /// </summary>
        public static IPredicate ByBrokerAndSymbolTypeId(int symbolTypeId, int brokerId)
        {
            return Predicates.Group(GroupOperator.And, ByBrokerId(brokerId), BySymbolTypeId(symbolTypeId));
        }

        public static class Sorted
        {
            public static IList<ISort> ById()
            {
                return new List<ISort> { Predicates.Sort<SpecialSymbol>(s => s.Id, true) };
            }
        }
    }
}
