/*
 * Defines the database session that repositories work through. It offers raw SQL queries and
 * commands with optional parameters, timeout and command type, and multi-mapping queries that
 * split each row into up to seven objects. It also offers predicate-based find, paging and
 * counting, and insert, update, delete and lookup of mapped entities. GetPage and
 * GetTotalRowsCount have only synchronous forms, which is why GetPageAsync in the paged repository
 * runs GetPage through Task.Run.
 */
using System;
using System.Collections.Generic;
using DapperExtensions;
using System.Data;
using System.Threading.Tasks;
using Dapper;

namespace Melvanex.DataAccess.Base
{
    /// <summary>
    /// Being IDisposable, each instance is disposed by whoever created it: RepositoryBase disposes
    /// the contexts it opens itself, while methods that take a context leave that to their caller.
    /// </summary>
    public interface IDbContext : IDisposable
    {
        /// <summary>
        /// Starts a unit of work on this context at the given isolation level, read committed by
        /// default; InTransaction holds it in a using block and calls SaveChanges after its work.
        /// </summary>
        UnitOfWork CreateUnitOfWork(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted);

        /// <summary>
        /// param carries the SQL parameters, commandTimeout sets a time limit when given, and
        /// commandType says how the text is run, such as a stored procedure; the same trailing
        /// parameters recur on the members below.
        /// </summary>
        IEnumerable<dynamic> Query(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        Task<IEnumerable<dynamic>> QueryAsync(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        IEnumerable<T> Query<T>(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        Task<IEnumerable<T>> QueryAsync<T>(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        /// <summary>
        /// Multi-mapping: each row is split into TFirst and TSecond at the column named by splitOn,
        /// Id by default, and map combines the parts into one TReturn; the larger overloads add one
        /// more type per extra split.
        /// </summary>
        IEnumerable<TReturn> Query<TFirst, TSecond, TReturn>(string sql, Func<TFirst, TSecond, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TReturn>(string sql, Func<TFirst, TSecond, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        /// <summary>
        /// QueryFirst returns a single mapped value from the first row; QueryFirstOrDefaultAsync is
        /// the variant for queries that may return no row.
        /// </summary>
        TReturn QueryFirst<TReturn>(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        Task<TReturn> QueryFirstAsync<TReturn>(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        Task<TReturn> QueryFirstOrDefaultAsync<TReturn>(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null);

        IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn>(
            string sql, Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);

        /// <summary>
        /// Runs a batch with several result sets and returns Dapper's GridReader, which the caller
        /// reads set by set in order and disposes.
        /// </summary>
        SqlMapper.GridReader QueryMultiple(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        Task<SqlMapper.GridReader> QueryMultipleAsync(string sql, object param = null, int? commandTimeout = null,
            CommandType? commandType = null);

        /// <summary>
        /// Predicate members take DapperExtensions IPredicate and ISort trees, evaluated against
        /// TReturn's mapping; Find lets sort be null, while FindSingle and GetPage always take it.
        /// </summary>
        IEnumerable<TReturn> Find<TReturn>(IPredicate predicate, IList<ISort> sort = null, int? commandTimeout = null)
            where TReturn : class;

        Task<IEnumerable<TReturn>> FindAsync<TReturn>(IPredicate predicate, IList<ISort> sort = null,
            int? commandTimeout = null) where TReturn : class;

        TReturn FindSingle<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class;

        Task<TReturn> FindSingleAsync<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class;

        /// <summary>
        /// page and resultsPerPage choose one slice of the sorted matches, so the sort list fixes
        /// which rows fall on which page.
        /// </summary>
        IEnumerable<TReturn> GetPage<TReturn>(IPredicate predicate, IList<ISort> sort, int page, int resultsPerPage,
            int? commandTimeout = null) where TReturn : class;

        /// <summary>
        /// TReturn is the key type the insert reports back; RepositoryBase asks for dynamic here
        /// whenever an IDynamicRepository converts the key itself.
        /// </summary>
        TReturn Insert<TReturn, TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;
        Task<TReturn> InsertAsync<TReturn, TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;

        /// <summary>
        /// The predicate overload can remove every matching row in one call, the entity overload
        /// targets one record; both report the outcome as a bool.
        /// </summary>
        bool Delete<TEntity>(IPredicate predicate, int? commandTimeout = null) where TEntity : class;
        bool Delete<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;

        Task<bool> DeleteAsync<TEntity>(IPredicate predicate, int? commandTimeout = null) where TEntity : class;
        Task<bool> DeleteAsync<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;

        bool Update<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;
        Task<bool> UpdateAsync<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class;

        /// <summary>
        /// Looks up one TEntity by its key; RepositoryBase passes its TKey straight through.
        /// </summary>
        TEntity FindById<TEntity, TKey>(TKey id, int? commandTimeout = null) where TEntity : class;
        Task<TEntity> FindByIdAsync<TEntity, TKey>(TKey id, int? commandTimeout = null) where TEntity : class;

        /// <summary>
        /// Runs a command that returns no rows and gives back the affected row count.
        /// </summary>
        int Execute(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null);

        Task<int>
            ExecuteAsync(string sql, object param = null, int? commandTimeout = null,
                CommandType? commandType = null);

        /// <summary>
        /// Counts rows matching the predicate, for example to size paging: 45 matches at 20 results
        /// per page span 3 pages.
        /// </summary>
        int GetTotalRowsCount<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class;
    }
}
