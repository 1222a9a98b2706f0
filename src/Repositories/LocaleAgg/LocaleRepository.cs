/*
 * Serves locale records with int keys purely through the generic repository base; the constructor
 * only forwards the connection string name.
 */
using Melvanex.DataAccess.Base;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Repositories.LocaleAgg
{
	public class LocaleRepository : RepositoryBase<Locale, Locale, Locale, Locale, int>, ILocaleRepository
	{
		#region Constructor
        public LocaleRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
		{
		}
		#endregion
	}
}
