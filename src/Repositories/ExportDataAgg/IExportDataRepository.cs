/*
 * Declares a read-only export contract whose single query returns ExportDealItem rows built from
 * the deal search filters.
 */
using Melvanex.DataAccess.Base;
using Melvanex.Domain.Aggregates.ExportData;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melvanex.DataAccess.Repositories.ExportDataAgg
{
    public interface IExportDataRepository : IRepository
    {
        /// <summary>
        /// Takes the same filters as the deal search, including isDead and localeId, but has no
        /// paging parameters.
        /// </summary>
        Task<IEnumerable<ExportDealItem>> GetDeals(int? brokerId, int[] stages, int[] spaceTypes, int[] industries, int? areaFrom, int? areaTo, int[] assetIds, string sortField, int sortDirection, int localeId, int[] marketIds, string[] cities, bool isDead);
    }
}
