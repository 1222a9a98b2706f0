using System.Collections.Generic;

namespace Melvanex.DataAccess.DapperExtentions
{
    /// <summary>
    /// DapperExtensions' PostgreSQL dialect with its paging mended: the library's version writes
    /// LIMIT @firstResult OFFSET @pageStartRowNbr but binds @firstResult and @maxResults.
    /// </summary>
    public class PostgreSqlDialect : DapperExtensions.Sql.PostgreSqlDialect
    {
        public override string GetSetSql(string sql, int firstResult, int maxResults, IDictionary<string, object> parameters)
        {
            parameters.Add("@firstResult", firstResult);
            parameters.Add("@maxResults", maxResults);
            return $"{sql} LIMIT @maxResults OFFSET @firstResult";
        }
    }
}
