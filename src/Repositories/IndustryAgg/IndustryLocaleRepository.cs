/*
 * Gives access to industry locale records with int keys through the generic repository base alone,
 * using the caller's connection string name or the default one.
 */
using Melvanex.DataAccess.Base;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.IndustryAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.IndustryAgg
{
    public class IndustryLocaleRepository : RepositoryBase<IndustryLocale, IndustryLocale, IndustryLocale, IndustryLocale, int>, IIndustryLocaleRepository
	{
		#region Constructor
        public IndustryLocaleRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
		{
		}
		#endregion

    }
}
