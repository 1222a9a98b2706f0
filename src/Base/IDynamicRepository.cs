/*
 * Lets a repository convert the dynamic value an insert returns into its key type.
 */
using System;

namespace Melvanex.DataAccess.Base
{
    public interface IDynamicRepository<TKey>
    {   
        Func<dynamic, TKey> Convert { get; }
       
    }
}
