/*
 * Declares the landlord repository contract on the generic int-keyed bases, plus a listing scoped
 * by a nullable broker id.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.LandlordAgg;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.LandlordAgg
{
    public interface ILandlordRepository : IRepository, IReadonlyRepository<Landlord, int>, ICreateRepository<Landlord, int>, IDeleteRepository<Landlord, int>, IUpdateRepository<Landlord, int>
    {
        Task<IEnumerable<Landlord>> FindAllByBrokerIdAsync(int? brokerId);
    }
}
