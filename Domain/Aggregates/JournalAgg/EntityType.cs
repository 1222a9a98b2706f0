namespace Melvanex.Domain.Aggregates.JournalAgg
{
    /// <summary>
    /// The kind of record a journal entry belongs to; an entity id is unique only together with it.
    /// </summary>
    public enum EntityType
    {
        Asset = 1,
        Space = 2,
        Client = 3,
        MasterContract = 4,
        Deal = 5
    }
}
