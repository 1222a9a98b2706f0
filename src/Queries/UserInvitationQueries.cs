namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the UserInvitation reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class UserInvitationQueries
    {
        // The unaccepted invitation, then its user's columns from their Id on (the split).
        public const string GetActiveByToken = @"
SELECT i.*, u.*
FROM UserInvitation i
JOIN ""user"" u ON u.Id = i.UserId
WHERE i.Token = @token AND i.AcceptedAt IS NULL";
    }
}
