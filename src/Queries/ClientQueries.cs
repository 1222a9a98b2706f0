namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the Client reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class ClientQueries
    {
        public const string ClientAssetIdsByClientId = "";
        public const string ClientGetById = "";
        public const string ClientGetByIdAndBrokerId = "";
        public const string ClientSearch = "";
    }
}
