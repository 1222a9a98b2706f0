/*
 * Builds DapperExtensions predicates and a name sort over Landlord rows.
 */
using System.Collections.Generic;
using DapperExtensions;
using Melvanex.Domain.Aggregates.LandlordAgg;

namespace Melvanex.Domain.Specifications
{
    /// <summary>
    /// Predicates and sort orders over landlords; a null broker means every broker's landlords.
    /// </summary>
    public static class LandlordSpecifications
    {
        public static IPredicate Any(int? brokerId)
        {
            // Cast to IPredicate so both branches share a type; a null broker yields an empty And
            // group with no condition.
            return brokerId.HasValue
                ? (IPredicate)Predicates.Field<Landlord>(l => l.BrokerId, Operator.Eq, brokerId.Value)
                : Predicates.Group(GroupOperator.And);
        }

        public static class Sorted
        {
            public static IList<ISort> ByName(bool ascending)
            {
                // Sorts by Name alone, so ties fall in whatever order the database returns.
                return new List<ISort> { Predicates.Sort<Landlord>(l => l.Name, ascending) };
            }
        }
    }
}
