namespace Melvanex.DataAccess.Queries
{
    /// <summary>
    /// The hand-written SQL of the AttachmentType reads (PostgreSQL); each statement is written with the
    /// repository job that runs it.
    /// </summary>
    public static class AttachmentTypeQueries
    {
        public const string GetAllWithLocalization = @"
SELECT Id, LocaleId, AttachmentTypeId, Value FROM AttachmentTypeLocale ORDER BY AttachmentTypeId, LocaleId, Id";
    }
}
