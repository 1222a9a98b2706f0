/*
 * Wraps one open PostgreSQL connection and sends every call through it: raw SQL goes straight to
 * Dapper, synchronous predicate and entity calls go to the DapperExtensions connection extensions,
 * and asynchronous ones go to a shared custom implementor. Each call passes the transaction of the
 * unit of work created last on this context, or none before the first. A static constructor sets
 * the DapperExtensions configuration once, before any instance exists, so both paths use the same
 * dialect and class maps. The expected order is construct, optionally create a unit of work, run
 * calls, then dispose.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Dapper;
using DapperExtensions;
using DapperExtensions.Mapper;
using DapperExtensions.Sql;
using Melvanex.DataAccess.DapperExtentions;
using Melvanex.DataAccess.Extensions;
using Npgsql;

namespace Melvanex.DataAccess.Base
{
    /// <summary>
    /// One open PostgreSQL connection, from the connection string that the name picks in the app's
    /// config file. Every call runs on it and joins the open unit of work's transaction, if any;
    /// predicate and entity calls go through DapperExtensions and the class maps of this assembly.
    /// </summary>
    public class DbContext : IDbContext
    {
        /// <summary>
        /// Shared by all instances and built from the same configuration object handed to
        /// Configure, so async SQL uses the same dialect and maps as the synchronous extensions.
        /// </summary>
        private static readonly IDapperCustomAsyncImplementor AsyncImplementor;

        /// <summary>
        /// Opened in the constructor and held until Dispose; every method on this class runs on it.
        /// </summary>
        private readonly IDbConnection _connection;
        /// <summary>
        /// Only the latest unit of work is kept: each CreateUnitOfWork call overwrites this
        /// reference, and Dispose disposes only the one held here.
        /// </summary>
        private UnitOfWork _unitOfWork;

        /// <summary>
        /// Runs once, before the first instance or static member is used; Configure replaces the
        /// global DapperExtensions configuration that the synchronous GetList, GetPage, Get, Count,
        /// Insert, Update and Delete calls below read.
        /// </summary>
        static DbContext()
        {
            // AutoClassMapper is the fallback for types with no class map; only this assembly is
            // scanned for maps, and the dialect is the PostgreSqlDialect from this project's
            // DapperExtentions namespace.
            var configuration = new DapperExtensionsConfiguration(typeof(AutoClassMapper<>),
                new List<Assembly> { typeof(DbContext).Assembly }, new DapperExtentions.PostgreSqlDialect());
            DapperExtensions.DapperExtensions.Configure(configuration);
            AsyncImplementor = new DapperCustomAsyncImplementor(new SqlGeneratorImpl(configuration));
        }

        /// <summary>
        /// An unknown name makes the ConnectionStrings indexer return null, so reading
        /// ConnectionString throws NullReferenceException; a failed Open also throws from this
        /// constructor.
        /// </summary>
        public DbContext(string connectionStringName)
        {
            _connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString);
            _connection.Open();
        }

        /// <summary>
        /// Null until CreateUnitOfWork is called; Dapper then receives no transaction and runs each
        /// statement on its own.
        /// </summary>
        private IDbTransaction Transaction => _unitOfWork?.Transaction;

        /// <summary>
        /// Creates the unit of work with the given isolation level, ReadCommitted by default, and
        /// keeps it, so only calls made afterwards carry its transaction.
        /// </summary>
        public UnitOfWork CreateUnitOfWork(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            return _unitOfWork = new UnitOfWork(_connection, isolationLevel);
        }

        #region SQL

        /// <summary>
        /// Each row comes back as a dynamic object keyed by column name; buffered is true, so all
        /// rows are read into a list before returning.
        /// </summary>
        public IEnumerable<dynamic> Query(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, param, Transaction, true, commandTimeout, commandType);
        }

        /// <summary>
        /// Npgsql runs one command at a time per connection, so await each async call before
        /// starting the next on the same context.
        /// </summary>
        public Task<IEnumerable<dynamic>> QueryAsync(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, param, Transaction, commandTimeout, commandType);
        }

        public IEnumerable<T> Query<T>(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query<T>(sql, param, Transaction, true, commandTimeout, commandType);
        }

        public Task<IEnumerable<T>> QueryAsync<T>(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync<T>(sql, param, Transaction, commandTimeout, commandType);
        }

        /// <summary>
        /// Dapper splits each row at the column named splitOn, Id by default, and hands the parts
        /// to map. Example: for SELECT a.Id, a.Name, b.Id, b.Number, TFirst gets the first two
        /// columns and TSecond starts at the second Id.
        /// </summary>
        public IEnumerable<TReturn> Query<TFirst, TSecond, TReturn>(string sql, Func<TFirst, TSecond, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TReturn>(string sql, Func<TFirst, TSecond, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        /// <summary>
        /// Throws InvalidOperationException when the query returns no rows; rows after the first
        /// are ignored.
        /// </summary>
        public TReturn QueryFirst<TReturn>(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryFirst<TReturn>(sql, param, Transaction, commandTimeout, commandType);
        }

        public Task<TReturn> QueryFirstAsync<TReturn>(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryFirstAsync<TReturn>(sql, param, Transaction, commandTimeout, commandType);
        }

        /// <summary>
        /// Gives default(TReturn) on an empty result, null for a class and 0 for an int, instead of
        /// throwing as QueryFirstAsync does.
        /// </summary>
        public Task<TReturn> QueryFirstOrDefaultAsync<TReturn>(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryFirstOrDefaultAsync<TReturn>(sql, param, Transaction, commandTimeout, commandType);
        }

        /// <summary>
        /// With three or more types a single splitOn name splits at each column of that name, or a
        /// comma-separated list gives one column per boundary.
        /// </summary>
        public IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TReturn> map, object param = null, string splitOn = "Id",
            int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public IEnumerable<TReturn> Query<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn>(string sql,
            Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn> map, object param = null,
            string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Query(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn>(
            string sql, Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn> map,
            object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryAsync(sql, map, param, Transaction, true, splitOn, commandTimeout, commandType);
        }

        /// <summary>
        /// The GridReader reads result sets in order through its Read calls and keeps a data reader
        /// open on the connection, so dispose it before the next command here.
        /// </summary>
        public SqlMapper.GridReader QueryMultiple(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryMultiple(sql, param, Transaction, commandTimeout, commandType);
        }

        public Task<SqlMapper.GridReader> QueryMultipleAsync(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.QueryMultipleAsync(sql, param, Transaction, commandTimeout, commandType);
        }

        /// <summary>
        /// Returns the affected-row count; if param is a list of objects, Dapper runs the statement
        /// once per item and returns the sum.
        /// </summary>
        public int Execute(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.Execute(sql, param, Transaction, commandTimeout, commandType);
        }

        public Task<int> ExecuteAsync(string sql, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return _connection.ExecuteAsync(sql, param, Transaction, commandTimeout, commandType);
        }

        #endregion

        #region Predicates and entities

        /// <summary>
        /// DapperExtensions builds one SELECT from predicate and sort; a null sort leaves out ORDER
        /// BY, so row order is up to the database.
        /// </summary>
        public IEnumerable<TReturn> Find<TReturn>(IPredicate predicate, IList<ISort> sort = null, int? commandTimeout = null)
            where TReturn : class
        {
            return _connection.GetList<TReturn>(predicate, sort, Transaction, commandTimeout, true);
        }

        public Task<IEnumerable<TReturn>> FindAsync<TReturn>(IPredicate predicate, IList<ISort> sort = null, int? commandTimeout = null)
            where TReturn : class
        {
            return AsyncImplementor.GetListAsync<TReturn>(_connection, predicate, sort, Transaction, commandTimeout);
        }

        /// <summary>
        /// Reads all matching rows and returns the first, or null when none match; the query
        /// carries no row limit. Example: three matches sorted by ascending Id return the one with
        /// the lowest Id.
        /// </summary>
        public TReturn FindSingle<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class
        {
            return Find<TReturn>(predicate, sort, commandTimeout).FirstOrDefault();
        }

        public async Task<TReturn> FindSingleAsync<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class
        {
            return (await FindAsync<TReturn>(predicate, sort, commandTimeout)).FirstOrDefault();
        }

        /// <summary>
        /// DapperExtensions builds a page query only with a non-empty sort and throws otherwise;
        /// the paging clause itself comes from the configured dialect.
        /// </summary>
        public IEnumerable<TReturn> GetPage<TReturn>(IPredicate predicate, IList<ISort> sort, int page, int resultsPerPage,
            int? commandTimeout = null) where TReturn : class
        {
            return _connection.GetPage<TReturn>(predicate, sort, page, resultsPerPage, Transaction, commandTimeout, true);
        }

        /// <summary>
        /// Runs a COUNT over the rows the predicate matches, without paging, so with GetPage's
        /// predicate it gives the total behind the pages.
        /// </summary>
        public int GetTotalRowsCount<TReturn>(IPredicate predicate, IList<ISort> sort, int? commandTimeout = null)
            where TReturn : class
        {
            return _connection.Count<TReturn>(predicate, Transaction, commandTimeout);
        }

        /// <summary>
        /// DapperExtensions returns the new key boxed as object; the cast unboxes it, so TReturn
        /// must be its exact runtime type, and a key boxed as int cast to long throws
        /// InvalidCastException.
        /// </summary>
        public TReturn Insert<TReturn, TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return (TReturn)_connection.Insert(entity, Transaction, commandTimeout);
        }

        public async Task<TReturn> InsertAsync<TReturn, TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return (TReturn)await AsyncImplementor.InsertAsync(_connection, entity, Transaction, commandTimeout);
        }

        /// <summary>
        /// Deletes every row the predicate matches and returns true when at least one row went.
        /// </summary>
        public bool Delete<TEntity>(IPredicate predicate, int? commandTimeout = null) where TEntity : class
        {
            return _connection.Delete<TEntity>(predicate, Transaction, commandTimeout);
        }

        /// <summary>
        /// Matches the row by the entity's mapped key, so the key property must hold the stored
        /// value.
        /// </summary>
        public bool Delete<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return _connection.Delete(entity, Transaction, commandTimeout);
        }

        public Task<bool> DeleteAsync<TEntity>(IPredicate predicate, int? commandTimeout = null) where TEntity : class
        {
            return AsyncImplementor.DeleteAsync<TEntity>(_connection, predicate, Transaction, commandTimeout);
        }

        public Task<bool> DeleteAsync<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return AsyncImplementor.DeleteAsync(_connection, entity, Transaction, commandTimeout);
        }

        /// <summary>
        /// Writes every mapped, non-ignored, non-key column from the entity, matched on its key, so
        /// a property left null overwrites the stored value with NULL; returns true when a row
        /// changed.
        /// </summary>
        public bool Update<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return _connection.Update(entity, Transaction, commandTimeout);
        }

        public Task<bool> UpdateAsync<TEntity>(TEntity entity, int? commandTimeout = null) where TEntity : class
        {
            return AsyncImplementor.UpdateAsync(_connection, entity, Transaction, commandTimeout);
        }

        /// <summary>
        /// Builds the key condition from id and returns null when no row has that key.
        /// </summary>
        public TEntity FindById<TEntity, TKey>(TKey id, int? commandTimeout = null) where TEntity : class
        {
            return _connection.Get<TEntity>(id, Transaction, commandTimeout);
        }

        public Task<TEntity> FindByIdAsync<TEntity, TKey>(TKey id, int? commandTimeout = null) where TEntity : class
        {
            return AsyncImplementor.GetAsync<TEntity>(_connection, id, Transaction, commandTimeout);
        }

        #endregion

        /// <summary>
        /// Disposes the unit of work first, because its transaction belongs to this connection,
        /// then the connection, which closes it.
        /// </summary>
        public void Dispose()
        {
            _unitOfWork?.Dispose();
            _connection.Dispose();
        }
    }
}
