using System;
using System.Data;

namespace Melvanex.DataAccess.Base
{
    /// <summary>
    /// A transaction on a DbContext's connection, which the context's queries and commands join
    /// while it is open. SaveChanges commits it; disposing it without SaveChanges rolls it back.
    /// </summary>
    public class UnitOfWork : IDisposable
    {
        public UnitOfWork(IDbConnection connection, IsolationLevel isolationLevel)
        {
            Transaction = connection.BeginTransaction(isolationLevel);
        }

        public IDbTransaction Transaction { get; private set; }

        public void SaveChanges()
        {
            Transaction.Commit();
            Dispose();
        }

        public void Dispose()
        {
            Transaction?.Dispose();
            Transaction = null;
        }
    }
}
