namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Representative reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class RepresentativeQueries
    {
        public const string RepresentativeSearch = "";
    }
}
