using System.ComponentModel.DataAnnotations;

namespace Melvanex.Domain.Aggregates.LocaleAgg
{
    /// <summary>
    /// A language the names are kept in.
    /// </summary>
    public class Locale : AggregateRoot
    {
        [Required]
        public string LanguageCode { get; set; }
    }
}
