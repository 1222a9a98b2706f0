/*
 * Exposes change records with int keys through the generic repository base, adding only a
 * constructor that forwards the connection string name.
 */
using Melvanex.DataAccess.Base;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.JournalAgg;

namespace Melvanex.DataAccess.Repositories.JournalAgg
{
    public class ChangeRepository : RepositoryBase<Change, Change, Change, Change, int>, IChangeRepository
	{
		#region Constructor
        public ChangeRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
		{
		}		
		#endregion
    }
}
