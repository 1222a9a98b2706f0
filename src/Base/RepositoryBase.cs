/*
 * Shared read and write operations for one family of record types. Each read opens its own context
 * from the stored connection string name and disposes it when done, and wraps any failure in
 * DatabaseException with the original as the inner exception. Writes run on a context that the
 * caller supplies and keeps ownership of, so several calls can share one connection or unit of
 * work. Inserts and updates validate the record first. Inserts route generated keys through
 * IDynamicRepository when the concrete repository implements it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DapperExtensions;
using Melvanex.DataAccess.Exceptions;
using Melvanex.Domain.Aggregates;
using Melvanex.Domain.Validations.Base;

namespace Melvanex.DataAccess.Base
{
    public class RepositoryBase<TRead, TCreate, TDelete, TUpdate, TKey> :
        IRepository,
        IDisposable,
        IReadonlyRepository<TRead, TKey>,
        ICreateRepository<TCreate, TKey>,
        IDeleteRepository<TDelete, TKey>,
        IUpdateRepository<TUpdate, TKey>
        where TCreate : class, IAggregateRoot<TKey>, IValidatable
        where TUpdate : class, IAggregateRoot<TKey>, IValidatable
        where TRead : class, IAggregateRoot<TKey>, IValidatable
        where TDelete : class, IAggregateRoot<TKey>, IValidatable
    {
        /// <summary>
        /// Name handed to every new DbContext by CreateContext; defaults to DefaultConnection, so a
        /// repository for another database passes its own name to the constructor.
        /// </summary>
        protected string ConnectionStringName;

        protected RepositoryBase(string connectionStringName = "DefaultConnection")
        {
            ConnectionStringName = connectionStringName;
        }

        public virtual TRead FindById(TKey id)
        {
            var result = default(TRead);
            // The lambda writes into the captured local; if the lookup throws, InContext rethrows
            // it as DatabaseException and the default value is never returned.
            InContext(ctx => { result = ctx.FindById<TRead, TKey>(id); });
            return result;
        }

        public virtual async Task<TRead> FindByIdAsync(TKey id)
        {
            try
            {
                // The await sits inside the using, so the context stays alive until the query
                // finishes and is disposed only afterwards.
                using (var context = CreateContext())
                {
                    return await context.FindByIdAsync<TRead, TKey>(id);
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        public virtual IEnumerable<TRead> Find(IPredicate specification, IList<ISort> sort = null)
        {
            IEnumerable<TRead> result = null;
            InContext(ctx => { result = ctx.Find<TRead>(specification, sort); });
            return result;
        }

        public virtual async Task<IEnumerable<TRead>> FindAsync(IPredicate specification,
            IList<ISort> sort = null)
        {
            try
            {
                using (var context = CreateContext())
                {
                    var result = await context.FindAsync<TRead>(specification, sort);
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs on the caller's context and leaves it open, so it can join work already under way,
        /// for example inside InTransaction; exceptions pass through unwrapped.
        /// </summary>
        public virtual IEnumerable<TRead> Find(IDbContext context, IPredicate specification,
            IList<ISort> sort = null)
        {
            return context.Find<TRead>(specification, sort);
        }

        /// <summary>
        /// Uses the caller's context like the overload above and does not dispose it, but this one
        /// wraps failures in DatabaseException.
        /// </summary>
        public virtual async Task<IEnumerable<TRead>> FindAsync(IDbContext context, IPredicate specification,
            IList<ISort> sort = null)
        {
            try
            {
                var result = await context.FindAsync<TRead>(specification, sort);
                return result;
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        public virtual TRead FindSingle(IPredicate specification, IList<ISort> sort)
        {
            var result = default(TRead);
            InContext(ctx => { result = ctx.FindSingle<TRead>(specification, sort); });
            return result;
        }

        public virtual async Task<TRead> FindSingleAsync(IPredicate specification, IList<ISort> sort)
        {
            try
            {
                using (var context = CreateContext())
                {
                    var result = await context.FindSingleAsync<TRead>(specification, sort);
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Validate runs before any database call, so an exception it raises stops the insert. When
        /// the concrete repository also implements IDynamicRepository, the context is asked for a
        /// dynamic result and that repository's Convert turns it into TKey. Otherwise the context
        /// returns TKey directly.
        /// </summary>
        public virtual TKey Insert(TCreate entity, IDbContext context)
        {
            entity.Validate();
            var dynamicRepository = this as IDynamicRepository<TKey>;
            if (dynamicRepository != null)
            {
                dynamic inserted = context.Insert<dynamic, TCreate>(entity);
                return dynamicRepository.Convert(inserted);
            }

            return context.Insert<TKey, TCreate>(entity);
        }

        /// <summary>
        /// Same key handling as Insert, awaiting the context before conversion; this method is not
        /// virtual, so overriding Insert leaves this path unchanged.
        /// </summary>
        public async Task<TKey> InsertAsync(TCreate entity, IDbContext context)
        {
            entity.Validate();
            var dynamicRepository = this as IDynamicRepository<TKey>;
            if (dynamicRepository != null)
            {
                dynamic inserted = await context.InsertAsync<dynamic, TCreate>(entity);
                return dynamicRepository.Convert(inserted);
            }

            return await context.InsertAsync<TKey, TCreate>(entity);
        }

        /// <summary>
        /// Deletes are not validated and run directly on the caller's context, returning the bool
        /// the context reports.
        /// </summary>
        public virtual bool Delete(IPredicate specification, IDbContext context)
        {
            return context.Delete<TDelete>(specification);
        }

        public async Task<bool> DeleteAsync(IPredicate specification, IDbContext context)
        {
            return await context.DeleteAsync<TDelete>(specification);
        }

        public virtual bool Delete(TDelete entity, IDbContext context)
        {
            return context.Delete(entity);
        }

        public async Task<bool> DeleteAsync(TDelete entity, IDbContext context)
        {
            return await context.DeleteAsync(entity);
        }

        /// <summary>
        /// Validates just as Insert does before handing the record to the caller's context;
        /// exceptions are not wrapped here.
        /// </summary>
        public virtual bool Update(TUpdate entity, IDbContext context)
        {
            entity.Validate();
            return context.Update(entity);
        }

        public async Task<bool> UpdateAsync(TUpdate entity, IDbContext context)
        {
            entity.Validate();
            return await context.UpdateAsync(entity);
        }


        /// <summary>
        /// Creates a context, runs the action and disposes the context. Any exception is turned
        /// into DatabaseException with its message and original kept, including one thrown by the
        /// action's own code.
        /// </summary>
        protected void InContext(Action<IDbContext> action)
        {
            try
            {
                using (var ctx = CreateContext())
                {
                    action(ctx);
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like InContext, but the action runs inside a read-committed unit of work. SaveChanges is
        /// reached only when the action returns normally. An exception skips it, leaves the unit of
        /// work to be disposed without it, and comes back as DatabaseException.
        /// </summary>
        protected void InTransaction(Action<IDbContext> action)
        {
            try
            {
                using (var ctx = CreateContext())
                {
                    using (var trans = ctx.CreateUnitOfWork(IsolationLevel.ReadCommitted))
                    {
                        action(ctx);
                        trans.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException(ex.Message, ex);
            }
        }

        // Public so that we can use the Instance without inheriting..
        public IDbContext CreateContext()
        {
            // Every call yields a new DbContext, and whoever calls this owns it and must dispose
            // it.
            return new DbContext(ConnectionStringName);
        }

        #region IDisposable Support

        private bool _disposedValue;

        /// <summary>
        /// Only records that disposal happened: the repository holds no context between calls,
        /// since each is created per operation or owned by the caller.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
