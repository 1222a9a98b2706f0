using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.SpecialSymbolAgg
{
    /// <summary>
    /// A symbol of one type a broker uses, such as its currency sign.
    /// </summary>
    public class SpecialSymbol : AggregateRoot
    {
        public int BrokerId { get; set; }
        public int SymbolTypeId { get; set; }
        [Required]
        public string Value { get; set; }
    }
}
