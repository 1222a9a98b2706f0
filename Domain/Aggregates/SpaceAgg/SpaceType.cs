namespace Melvanex.Domain.Aggregates.SpaceAgg
{
    /// <summary>
    /// A type of space, such as office or retail, named in the caller's locale.
    /// </summary>
    public class SpaceType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
