/*
 * Adds one attachment type with a translation in locale 2 and checks that GetAllWithLocalization
 * returns that translation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Repositories.AttachmentTypeAgg;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The translated names of the attachment types.
    /// </summary>
    public class AttachmentTypeRepositoryTests
    {
        [Fact]
        public async Task GetAllWithLocalizationGivesEveryTranslation()
        {
            var repository = new AttachmentTypeRepository();
            // A GUID makes the value unique, so the Single below finds only this run's
            // translation.
            var value = "Plan" + Guid.NewGuid().ToString("N");
            using (var context = repository.CreateContext())
            {
                // Insert returns the new id, which the locale row then points to. Both inserts
                // share one context.
                var typeId = repository.Insert(new AttachmentType { Name = value }, context);
                new AttachmentTypeLocaleRepository().Insert(new AttachmentTypeLocale { AttachmentTypeId = typeId, LocaleId = 2, Value = value }, context);
            }

            var locale = (await repository.GetAllWithLocalization()).Single(l => l.Value == value);
            Assert.Equal(2, locale.LocaleId);
        }
    }
}
