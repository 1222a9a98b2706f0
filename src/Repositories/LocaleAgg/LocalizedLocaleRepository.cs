/*
 * Serves localized locale records with int keys through the generic repository base alone, taking
 * the connection string name from the caller or the default setting.
 */
using Melvanex.DataAccess.Base;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.LocaleAgg;

namespace Melvanex.DataAccess.Repositories.LocaleAgg
{
	public class LocalizedLocaleRepository : RepositoryBase<LocalizedLocale, LocalizedLocale, LocalizedLocale, LocalizedLocale, int>, ILocalizedLocaleRepository
	{
		#region Constructor
        public LocalizedLocaleRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
        {
        }
		#endregion
    }
}
