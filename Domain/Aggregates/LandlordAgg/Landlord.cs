using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.LandlordAgg
{
    /// <summary>
    /// The owner of assets, kept per broker.
    /// </summary>
    public class Landlord : AggregateRoot
    {
        public int BrokerId { get; set; }
        [Required]
        public string Name { get; set; }
    }
}
