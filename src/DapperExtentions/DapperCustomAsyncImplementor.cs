/*
 * Runs async create, read, update and delete against class-mapped entities with Dapper. For each
 * call, the DapperExtensions generator builds the SQL from the entity's class map, and the
 * generator fills a dictionary with the predicate's parameter values. Dapper then runs that SQL on
 * the caller's connection and transaction. Reads, updates and deletes by entity all find their row
 * through KeyPredicate, which matches the map's key columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using DapperExtensions;
using DapperExtensions.Mapper;
using DapperExtensions.Sql;
using Melvanex.DataAccess.Extensions;

namespace Melvanex.DataAccess.DapperExtentions
{
    /// <summary>
    /// The async CRUD behind DbContext: each call takes its SQL from the DapperExtensions generator,
    /// built on the class maps, and runs it with Dapper's async calls on the caller's connection and
    /// transaction.
    /// </summary>
    public class DapperCustomAsyncImplementor : IDapperCustomAsyncImplementor
    {
        public DapperCustomAsyncImplementor(ISqlGenerator sqlGenerator)
        {
            SqlGenerator = sqlGenerator;
        }

        public ISqlGenerator SqlGenerator { get; }

        public async Task<T> GetAsync<T>(IDbConnection connection, object id, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            var map = SqlGenerator.Configuration.GetMap<T>();
            // Every key column is compared with the same id, so the lookup is only meaningful for
            // a single key. SingleOrDefault gives null when no row matches and throws when several
            // match.
            var result = await GetListAsync<T>(connection, KeyPredicate<T>(map, key => id), null, transaction, commandTimeout);
            return result.SingleOrDefault();
        }

        public Task<IEnumerable<T>> GetListAsync<T>(IDbConnection connection, IPredicate predicate, IList<ISort> sort,
            IDbTransaction transaction, int? commandTimeout) where T : class
        {
            var parameters = new Dictionary<string, object>();
            // Select fills parameters with the predicate's values, so the dictionary must be
            // wrapped only after this call.
            var sql = SqlGenerator.Select(SqlGenerator.Configuration.GetMap<T>(), predicate, sort, parameters);
            return connection.QueryAsync<T>(sql, new DynamicParameters(parameters), transaction, commandTimeout);
        }

        public Task InsertAsync<T>(IDbConnection connection, IEnumerable<T> entities, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            // Because the parameter is an enumerable, Dapper runs the insert once per entity, with
            // that entity's properties as its parameters.
            return connection.ExecuteAsync(SqlGenerator.Insert(SqlGenerator.Configuration.GetMap<T>()), entities, transaction, commandTimeout);
        }

        /// <summary>
        /// Returns the key: an identity key is read back from the database and set on the entity.
        /// </summary>
        public async Task<object> InsertAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            var map = SqlGenerator.Configuration.GetMap<T>();
            var sql = SqlGenerator.Insert(map);
            // SingleOrDefault throws if the map marks more than one identity key.
            var identity = map.Properties.SingleOrDefault(p => p.KeyType == KeyType.Identity);
            if (identity == null)
            {
                await connection.ExecuteAsync(sql, entity, transaction, commandTimeout);
                // Without an identity column, the key is whatever the caller set. Single throws
                // unless the map has exactly one key column.
                return map.Properties.Single(p => p.KeyType != KeyType.NotAKey).PropertyInfo.GetValue(entity);
            }

            // The identity query runs in the same batch as the insert, so it reads back the id the
            // insert just produced.
            sql += SqlGenerator.Configuration.Dialect.BatchSeperator + SqlGenerator.IdentitySql(map);
            // The id comes back as a long and is narrowed to int; for example, a value above
            // 2147483647 throws OverflowException.
            var id = Convert.ToInt32((await connection.QueryAsync<long>(sql, entity, transaction, commandTimeout)).First());
            identity.PropertyInfo.SetValue(entity, id);
            return id;
        }

        public async Task<bool> UpdateAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            var map = SqlGenerator.Configuration.GetMap<T>();
            var parameters = new Dictionary<string, object>();
            var sql = SqlGenerator.Update(map, KeyPredicate<T>(map, key => key.PropertyInfo.GetValue(entity)), parameters);
            var values = new DynamicParameters(parameters);
            // Keys other than identity are still added here; identity keys already come in through
            // the predicate's parameters.
            foreach (var column in map.Properties.Where(p => !p.Ignored && !p.IsReadOnly && p.KeyType != KeyType.Identity))
            {
                values.Add(column.Name, column.PropertyInfo.GetValue(entity));
            }

            // Returns true when at least one row was changed, so a missing row gives false rather
            // than an error.
            return await connection.ExecuteAsync(sql, values, transaction, commandTimeout) > 0;
        }

        public Task<bool> DeleteAsync<T>(IDbConnection connection, T entity, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            var map = SqlGenerator.Configuration.GetMap<T>();
            return DeleteAsync<T>(connection, KeyPredicate<T>(map, key => key.PropertyInfo.GetValue(entity)), transaction, commandTimeout);
        }

        public async Task<bool> DeleteAsync<T>(IDbConnection connection, object predicate, IDbTransaction transaction, int? commandTimeout)
            where T : class
        {
            var parameters = new Dictionary<string, object>();
            // The cast throws InvalidCastException if the object is not an IPredicate.
            var sql = SqlGenerator.Delete(SqlGenerator.Configuration.GetMap<T>(), (IPredicate)predicate, parameters);
            return await connection.ExecuteAsync(sql, new DynamicParameters(parameters), transaction, commandTimeout) > 0;
        }

        /// <summary>
        /// key = value for every key column of the map, the value taken from the given function.
        /// </summary>
        private static IPredicate KeyPredicate<T>(IClassMapper map, Func<IPropertyMap, object> value) where T : class
        {
            var keys = map.Properties.Where(p => p.KeyType != KeyType.NotAKey)
                .Select(p => (IPredicate)new FieldPredicate<T> { PropertyName = p.Name, Operator = Operator.Eq, Value = value(p) })
                .ToList();
            // One key becomes a single field predicate, and several become an AND group. For
            // example, keys A and B give A = a AND B = b.
            return keys.Count == 1 ? keys[0] : new PredicateGroup { Operator = GroupOperator.And, Predicates = keys };
        }
    }
}
