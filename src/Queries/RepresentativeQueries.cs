namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Representative reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class RepresentativeQueries
    {
        // The client's representatives whose name holds the text, of one broker or all (null), at
        // most @maxResults (LIMIT NULL: no limit).
        public const string RepresentativeSearch = @"
SELECT *
FROM Representative
WHERE ClientId = @clientId
  AND Name ILIKE '%' || @searchString || '%'
  AND (@brokerId IS NULL OR BrokerId = @brokerId)
ORDER BY Name, Id
LIMIT @maxResults";
    }
}
