/*
 * Marks a disposable repository that can hand out new database contexts.
 */
using System;

namespace Melvanex.DataAccess.Base
{
    public interface IRepository : IDisposable
    {
        IDbContext CreateContext();
    }
}
