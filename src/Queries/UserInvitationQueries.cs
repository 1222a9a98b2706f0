namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the UserInvitation reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class UserInvitationQueries
    {
        public const string GetActiveByToken = "";
    }
}
