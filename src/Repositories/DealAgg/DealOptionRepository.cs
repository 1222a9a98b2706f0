/*
 * Loads deal options together with their objects and each object's spaces from one flat query,
 * rebuilding the tree in memory. Both methods keep two dictionaries, keyed by option Id and object
 * Id, so rows that repeat an option or object add to one shared instance instead of creating
 * duplicates. The callback's return value is not used; the result is read from the option
 * dictionary after the query finishes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Base;
using Melvanex.DataAccess.Queries;
using Melvanex.Domain.Aggregates.DealAgg;

namespace Melvanex.DataAccess.Repositories.DealAgg
{
    public class DealOptionRepository : RepositoryBase<DealOption, DealOption, DealOption, DealOption, int>, IDealOptionRepository
    {
        public DealOptionRepository(string connectionStringName = "DefaultConnection") : base(connectionStringName)
        { }

        public async Task<DealOption> GetByIdAsync(int id)
        {
            // Holds the first instance seen for each option Id, so later rows with the same Id
            // attach to it.
            var options = new Dictionary<int, DealOption>();
            // Holds the first instance seen for each object Id, which collects the spaces from
            // every row for that object.
            var optionObjects = new Dictionary<int, DealOptionObject>();
            using (var ctx = CreateContext())
            {
                var sql = DealOptionQueries.DealOptionById;
                await ctx.QueryAsync<DealOption, DealOptionObject, DealOptionSpace, DealOption>(sql,
                    (option, obj, space) =>
                    {
                        if (!options.ContainsKey(option.Id))
                        {
                            option.Objects = new List<DealOptionObject>();
                            options.Add(option.Id, option);
                        }

                        // Rebinds to the stored instance so objects from every row for this Id
                        // land in one Objects list.
                        option = options[option.Id];

                        // A row without an object still registers its option, which then keeps an
                        // empty Objects list.
                        if (obj == null)
                            return option;
                        
                        if (!optionObjects.ContainsKey(obj.Id))
                        {
                            obj.Spaces = new List<DealOptionSpace>();
                            option.Objects.Add(obj);
                            optionObjects.Add(obj.Id, obj);
                        }
                        // Rebinds to the stored object so spaces from every row for this object Id
                        // land in one Spaces list.
                        obj = optionObjects[obj.Id];

                        // A null space leaves the object with an empty Spaces list.
                        if (space != null)
                        {
                            obj.Spaces.Add(space);
                        }

                        return option;
                    },
                    new { Id = id });
                // First throws InvalidOperationException when the query returns no rows.
                return options.Values.First();
            }
        }

        /// <summary>
        /// Same assembly as GetByIdAsync, but every option the query yields is returned; the deal
        /// id is bound to the parameter named Id.
        /// </summary>
        public async Task<IEnumerable<DealOption>> GetByDealIdAsync(int dealId)
        {
            var options = new Dictionary<int, DealOption>();
            var optionObjects = new Dictionary<int, DealOptionObject>();
            using (var ctx = CreateContext())
            {
                var sql = DealOptionQueries.DealOptionByDealId;
                await ctx.QueryAsync<DealOption, DealOptionObject, DealOptionSpace, DealOption>(sql,
                    (option, obj, space) =>
                    {
                        if (!options.ContainsKey(option.Id))
                        {
                            option.Objects = new List<DealOptionObject>();
                            options.Add(option.Id, option);
                        }

                        option = options[option.Id];

                        if (obj == null)
                            return option;

                        if (!optionObjects.ContainsKey(obj.Id))
                        {
                            obj.Spaces = new List<DealOptionSpace>();
                            option.Objects.Add(obj);
                            optionObjects.Add(obj.Id, obj);
                        }
                        obj = optionObjects[obj.Id];

                        if (space != null)
                        {
                            obj.Spaces.Add(space);
                        }
                        
                        return option;
                    },
                    new { Id = dealId });
                // An empty sequence, not an exception, when no rows come back.
                return options.Values;
            }
        }
    }
}
