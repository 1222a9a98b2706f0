/*
 * Runs one theory over pairs of a repository and an entity of its type. Each case opens a context,
 * inserts the entity, reads it back by the returned id and compares the id and the runtime type.
 * Both arguments are dynamic, so Insert, FindById and the property reads bind at run time against
 * the actual repository and entity types. A repository without a matching member therefore fails
 * its own case with a binder error rather than at compile time. Covering another repository needs
 * only a new row in Repositories.
 */
using System;
using System.Collections.Generic;
using Melvanex.DataAccess.Repositories.AssetAgg;
using Melvanex.DataAccess.Repositories.AttachmentTypeAgg;
using Melvanex.DataAccess.Repositories.BrokerAgg;
using Melvanex.DataAccess.Repositories.DealAgg;
using Melvanex.DataAccess.Repositories.ExecutedDealAgg;
using Melvanex.DataAccess.Repositories.IndustryAgg;
using Melvanex.DataAccess.Repositories.JournalAgg;
using Melvanex.DataAccess.Repositories.LocaleAgg;
using Melvanex.DataAccess.Repositories.MasterContractAgg;
using Melvanex.DataAccess.Repositories.RoleAgg;
using Melvanex.DataAccess.Repositories.SpaceAgg;
using Melvanex.DataAccess.Repositories.UserInvitationHistoryAgg;
using Melvanex.DataObjects;
using Melvanex.Domain.Aggregates.AssetAgg;
using Melvanex.Domain.Aggregates.AttachmentTypeAgg;
using Melvanex.Domain.Aggregates.BrokerAgg;
using Melvanex.Domain.Aggregates.DealAgg;
using Melvanex.Domain.Aggregates.ExecutedDealAgg;
using Melvanex.Domain.Aggregates.IndustryAgg;
using Melvanex.Domain.Aggregates.JournalAgg;
using Melvanex.Domain.Aggregates.LocaleAgg;
using Melvanex.Domain.Aggregates.MasterContractAgg;
using Melvanex.Domain.Aggregates.RoleAgg;
using Melvanex.Domain.Aggregates.SpaceAgg;
using Melvanex.Domain.Aggregates.UserInvitationHistoryAgg;
using Xunit;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// The repositories that add nothing to the base: each stores a row in its own table and reads
    /// it back by id.
    /// </summary>
    public class PlainRepositoryTests
    {
        /// <summary>
        /// A get-only expression-bodied property builds new arrays, repositories and entities on
        /// every read, so no case shares objects with another. There are 25 rows. Most foreign-key
        /// ids are 0 and none comes from a row saved here, so each case asks only that its table
        /// accept and return the row.
        /// </summary>
        public static IEnumerable<object[]> Repositories => new[]
        {
            new object[] { new AssetLandlordRepository(), new AssetLandlord { AssetId = 1, LandlordId = 2 } },
            new object[] { new AttachmentTypeRepository(), new AttachmentType { Name = "Plan" } },
            new object[] { new AttachmentTypeLocaleRepository(), new AttachmentTypeLocale { AttachmentTypeId = 0, LocaleId = 0, Value = "Plan" } },
            new object[] { new BrokerRepository(), new Broker { Name = "Broker" } },
            new object[] { new DealAttachmentRepository(), new DealAttachment { DealId = 0, AttachmentTypeId = 0, FileName = "a.pdf", Url = "http://files/a.pdf", UploadDate = DateTime.Today } },
            new object[] { new DealMarketRepository(), new DealMarket { DealId = 0, MarketId = 0 } },
            new object[] { new DealOptionObjectRepository(), new DealOptionObject { DealOptionId = 0, AssetObjectId = 0, IsFullyAssigned = true } },
            new object[] { new DealOptionSpaceRepository(), new DealOptionSpace { DealOptionObjectId = 0, SpaceId = 0 } },
            new object[] { new DealRepresentativeRepository(), new DealRepresentative { DealId = 0, RepresentativeId = 0 } },
            new object[] { new DealSpaceTypeRepository(), new DealSpaceType { DealId = 0, SpaceTypeId = 0 } },
            new object[] { new DealStageLocaleRepository(), new DealStageLocale { DealStageId = 0, LocaleId = 0, Value = "Inquiry" } },
            new object[] { new DealTypeLocaleRepository(), new DealTypeLocale { DealTypeId = 0, LocaleId = 0, Value = "New lease" } },
            new object[] { new DealDeadStageOutcomeLocaleRepository(), new DealDeadStageOutcomeLocale { DealDeadStageOutcomeId = 0, LocaleId = 0, Value = "Lost" } },
            new object[] { new DealDeadStageReasonLocaleRepository(), new DealDeadStageReasonLocale { DealDeadStageReasonId = 0, LocaleId = 0, Value = "Price" } },
            new object[] { new ExecutedContractRepository(), new ExecutedContract { ExecutedMasterContractId = 0, ContractId = 0, SpaceId = 0, RentableArea = 120.5m } },
            new object[] { new ChangeRepository(), new Change { Timestamp = DateTime.Now, ChangeType = ChangeType.Update, EntityId = 0, EntityType = EntityType.Deal, PropertyName = "DealStageId", OldValue = "1", NewValue = "2", CorrelationId = Guid.NewGuid() } },
            new object[] { new IndustryLocaleRepository(), new IndustryLocale { IndustryId = 0, LocaleId = 0, Value = "Banking" } },
            new object[] { new LocaleRepository(), new Locale { LanguageCode = "cs" } },
            new object[] { new LocalizedLocaleRepository(), new LocalizedLocale { InLocaleId = 0, LocaleId = 0, Value = "Czech" } },
            new object[] { new MasterContractAttachmentRepository(), new MasterContractAttachment { MasterContractId = 0, AttachmentTypeId = 0, FileName = "b.pdf", Url = "http://files/b.pdf", UploadDate = DateTime.Today } },
            new object[] { new RenewalStrategyLocaleRepository(), new RenewalStrategyLocale { RenewalStrategyId = 0, LocaleId = 0, Value = "Automatic" } },
            new object[] { new RoleRepository(), new Role { Name = "Broker" } },
            new object[] { new RoleLocaleRepository(), new RoleLocale { RoleId = 0, LocaleId = 0, Value = "Broker" } },
            new object[] { new SpaceTypeLocaleRepository(), new SpaceTypeLocale { SpaceTypeId = 0, LocaleId = 0, Value = "Office" } },
            new object[] { new UserInvitationHistoryRepository(), new UserInvitationHistoryItem { InvitationId = 0, TimeStamp = DateTime.Now } },
        };

        /// <summary>
        /// xUnit reads Repositories and runs the method once per array, passing its two elements as
        /// repository and entity.
        /// </summary>
        [Theory]
        [MemberData(nameof(Repositories))]
        public void InsertsARowAndFindsItById(dynamic repository, dynamic entity)
        {
            // With a dynamic repository the context is dynamic too; the using statement still
            // disposes it when the case ends.
            using (var context = repository.CreateContext())
            {
                // Assigning the dynamic result to int converts it at run time, so Insert must
                // return a value convertible to int or the case fails here.
                int id = repository.Insert(entity, context);
                // FindById takes no context, so the new row must be readable apart from the
                // context it was inserted on, while that context is still open.
                dynamic found = repository.FindById(id);

                // Casting found.Id to int makes Assert.Equal compare two ints instead of resolving
                // an overload against a dynamic argument.
                Assert.Equal(id, (int)found.Id);
                // This catches a FindById that maps the row to a different type from the one
                // inserted.
                Assert.Equal(entity.GetType(), found.GetType());
            }
        }
    }
}
