/*
 * Adds a broker-scoped landlord lookup on top of the generic repository base, building its filter
 * and ordering from LandlordSpecifications.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.LandlordAgg;
using Melvanex.Domain.Specifications;

namespace Melvanex.DataAccess.Repositories.LandlordAgg
{
    public class LandlordRepository : RepositoryBase<Landlord, Landlord, Landlord, Landlord, int>, ILandlordRepository
	{
		#region Constructor
        public LandlordRepository(string connectionStringName = "DefaultConnection")
            : base(connectionStringName)
		{
		}

        public async Task<IEnumerable<Landlord>> FindAllByBrokerIdAsync(int? brokerId)
        {
            // Delegates to the base FindAsync with the Any specification for the broker id, which
            // may be null, and the name sort built with the flag set to true.
            return await FindAsync(
                        LandlordSpecifications.Any(brokerId),
                        LandlordSpecifications.Sorted.ByName(true));
        }
        #endregion
    }
}
