using System.ComponentModel.DataAnnotations;
using Melvanex.Domain.Validations.Base;

namespace Melvanex.Domain.Aggregates
{
    /// <summary>
    /// Base of the stored records: an int key, and a Validate that checks the rules the record's
    /// properties declare as data annotations, throwing ValidationException at the first one broken.
    /// </summary>
    public abstract class AggregateRoot : IAggregateRoot<int>, IValidatable
    {
        public int Id { get; set; }

        public virtual void Validate()
        {
            Validator.ValidateObject(this, new ValidationContext(this), true);
        }
    }
}
