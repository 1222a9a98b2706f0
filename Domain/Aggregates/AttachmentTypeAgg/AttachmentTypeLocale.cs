namespace Melvanex.Domain.Aggregates.AttachmentTypeAgg
{
    /// <summary>
    /// The name of an attachment type in one locale.
    /// </summary>
    public class AttachmentTypeLocale : AggregateRoot
    {
        public int LocaleId { get; set; }
        public int AttachmentTypeId { get; set; }
        public string Value { get; set; }
    }
}
