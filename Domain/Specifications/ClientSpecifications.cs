/*
 * Builds DapperExtensions predicates over Client rows, and a sort by ascending Id.
 */
using System.Collections.Generic;
using DapperExtensions;
using Melvanex.Domain.Aggregates.ClientAgg;

namespace Melvanex.Domain.Specifications
{
    /// <summary>
    /// Predicates and sort orders over clients; a null broker means every broker's clients.
    /// </summary>
    public static class ClientSpecifications
    {
        public static IPredicate Any(int? brokerId)
        {
            // The cast gives both branches the common type IPredicate; without a broker an empty
            // And group adds no condition.
            return brokerId.HasValue
                ? (IPredicate)Predicates.Field<Client>(c => c.BrokerId, Operator.Eq, brokerId.Value)
                : Predicates.Group(GroupOperator.And);
        }

        public static IPredicate ByIdAndBroker(int id, int? brokerId)
        {
            // Example: id 7 and broker 2 give Id = 7 AND BrokerId = 2, so another broker's client
            // is not found; a null broker leaves Id = 7 alone.
            return Predicates.Group(GroupOperator.And, Predicates.Field<Client>(c => c.Id, Operator.Eq, id), Any(brokerId));
        }

        public static class Sorted
        {
            public static IList<ISort> ById()
            {
                return new List<ISort> { Predicates.Sort<Client>(c => c.Id, true) };
            }
        }
    }
}
