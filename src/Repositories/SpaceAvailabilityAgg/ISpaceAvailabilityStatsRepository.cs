/*
 * Declares the contract for SpaceAvailabilityStats records keyed by int: synchronous void members
 * keyed by date, asset and broker, plus one asynchronous filtered read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.SpaceAvailabilityAgg;

namespace Melvanex.DataAccess.Repositories.SpaceAvailabilityAgg
{
    public interface ISpaceAvailabilityStatsRepository : IRepository, IDisposable,
        IReadonlyRepository<SpaceAvailabilityStats, int>,
        ICreateRepository<SpaceAvailabilityStats, int>, IDeleteRepository<SpaceAvailabilityStats, int>,
        IUpdateRepository<SpaceAvailabilityStats, int>
    {
        /// <summary>
        /// Takes separate difference values for total and available area; each of the next two
        /// members takes only one difference value.
        /// </summary>
        void UpdateStats(DateTime date, decimal totalAreaDif, decimal availableAreaDif, int assetId, int brokerId);
        void UpdateTotalAreaStats(DateTime date, decimal totalAreaDif, int assetId, int brokerId);
        void UpdateAvailabilityAreaStats(DateTime date, decimal areaDif, int assetId, int brokerId);
        /// <summary>
        /// date is nullable here, unlike the three Update members, which all require a date.
        /// </summary>
        void SetupAvailabilityStatsForAsset(DateTime? date, int assetId, int brokerId);
        void ProcessExpiredContracts(int? assetId, bool forToday);
        /// <summary>
        /// The only asynchronous member added here; brokerId may be null while assets, markets and
        /// cities are passed as arrays.
        /// </summary>
        Task<IEnumerable<SpaceAvailabilityStats>> GetStatsAsync(int[] assets, int[] markets, string[] cities, int? brokerId);
    }
}
