/*
 * Builds an exact-match predicate on Email over User rows, and a sort by Email in either
 * direction.
 */
using System.Collections.Generic;
using DapperExtensions;
using Melvanex.Domain.Aggregates.UserAgg;

namespace Melvanex.Domain.Specifications
{
    /// <summary>
    /// Predicates and sort orders over users.
    /// </summary>
    public static class UserSpecifications
    {
        public static IPredicate ByEmail(string email)
        {
            // Operator.Eq compares the whole string, so a partial email matches nothing.
            return Predicates.Field<User>(u => u.Email, Operator.Eq, email);
        }

        public static class Sorted
        {
            public static IList<ISort> ByEmail(bool ascending)
            {
                return new List<ISort> { Predicates.Sort<User>(u => u.Email, ascending) };
            }
        }
    }
}
