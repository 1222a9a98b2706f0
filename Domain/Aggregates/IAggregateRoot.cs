namespace Melvanex.Domain.Aggregates
{
    /// <summary>
    /// Marks the root of an aggregate, the record a repository reads and writes by its key.
    /// </summary>
    public interface IAggregateRoot<TKey>
    {
        TKey Id { get; set; }
    }
}
