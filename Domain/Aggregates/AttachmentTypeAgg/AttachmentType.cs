namespace Melvanex.Domain.Aggregates.AttachmentTypeAgg
{
    /// <summary>
    /// A kind of file that can be attached, such as a plan or a contract.
    /// </summary>
    public class AttachmentType : AggregateRoot
    {
        public string Name { get; set; }
    }
}
