namespace Melvanex.Domain.Validations.Base
{
    /// <summary>
    /// A record that can check its own rules; Validate throws when one is broken.
    /// </summary>
    public interface IValidatable
    {
        void Validate();
    }
}
