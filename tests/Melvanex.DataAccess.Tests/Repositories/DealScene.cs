/*
 * Builds a fresh set of linked rows in its constructor, through one database context, and exposes
 * their generated ids as read-only properties for the repository tests. Each single-row insert
 * goes through a local helper that reads back the new id and binds the scene itself as the
 * parameter object. Every statement can therefore refer to ids assigned before it, so the
 * statements must stay in dependency order. A final batch adds the link, locale, journal and
 * stage-date rows that need no id back, and one last insert runs after it. Each construction makes
 * a new broker and a new random city.
 */
using System;
using Melvanex.DataAccess.Base;

namespace Melvanex.DataAccess.Tests.Repositories
{
    /// <summary>
    /// Rows of a broker of its own, kept: a client (industry 7), a lead user, a tower and space in a
    /// city of its own, and four deals. A live executed deal (100 m2), the first made; the live
    /// viewing deal (150 m2) has an option with the tower and space, one without towers, a
    /// representative, a market, a space type, an attachment, two comments and a change; a live
    /// under-offer deal 200-300 m2; these two set to inquiry two days ago and to their stage now; a
    /// dead inquiry deal with a comment, an older dead-stage record and its latest one. Deal type,
    /// space type and dead-stage names are in locales 1 and 2. Type and other ids are the broker's.
    /// </summary>
    internal class DealScene
    {
        public int BrokerId { get; }
        /// <summary>
        /// The random hex suffix leaves a city filter only this scene's asset to match. The stats
        /// test counts on this when it expects 0 m2 under offer within the city.
        /// </summary>
        public string City { get; } = "City" + Guid.NewGuid().ToString("N");
        public int ClientId { get; }
        public int UserId { get; }
        public int AssetId { get; }
        public int AssetObjectId { get; }
        public int SpaceId { get; }
        public int MarketId { get; }
        public int MasterContractId { get; }
        public int ExecutedDealId { get; }
        public int LiveDealId { get; }
        public int LargeDealId { get; }
        public int DeadDealId { get; }
        public int OptionId { get; }
        public int OptionObjectId { get; }
        public int EmptyOptionId { get; }
        public int RepresentativeId { get; }
        public int LatestCommentId { get; }
        public int DeadInformationId { get; }

        public DealScene()
        {
            using (var context = new DbContext("DefaultConnection"))
            {
                // Appends RETURNING Id and reads the id back. It binds this object, so @BrokerId,
                // @ClientId and the rest take the values of properties already assigned above. A
                // parameter whose property is assigned later would still be 0.
                int Insert(string sql) => context.QueryFirst<int>(sql + " RETURNING Id", this);

                BrokerId = Insert("INSERT INTO Broker (Name) VALUES ('Broker')");
                ClientId = Insert("INSERT INTO Client (State, Name, ShortName, BrokerId, IndustryId) VALUES (1, 'Client', 'CL', @BrokerId, 7)");
                UserId = Insert("INSERT INTO \"user\" (BrokerId, Email, DisplayName, RoleId) VALUES (@BrokerId, 'lead@x.cz', 'Lead', 1)");
                AssetId = Insert("INSERT INTO Asset (BrokerId, Name, City) VALUES (@BrokerId, 'Asset', @City)");
                AssetObjectId = Insert("INSERT INTO AssetObject (AssetId, Name, BrokerId, IsDisplayOnStackingPlan) VALUES (@AssetId, 'Tower', @BrokerId, true)");
                var floorId = Insert("INSERT INTO Floor (BrokerId, AssetId, AssetObjectId, Number) VALUES (@BrokerId, @AssetId, @AssetObjectId, 1)");
                // The floor id is a local, not a property, so this insert passes its own anonymous
                // parameters instead of going through Insert.
                SpaceId = context.QueryFirst<int>("INSERT INTO Space (BrokerId, AssetId, AssetObjectId, FloorId, Name, RentableArea) VALUES (@BrokerId, @AssetId, @AssetObjectId, @floorId, 'S1', 120) RETURNING Id", new { BrokerId, AssetId, AssetObjectId, floorId });
                MarketId = Insert("INSERT INTO Market (Name) VALUES ('Market')");
                MasterContractId = Insert("INSERT INTO MasterContract (BrokerId, ClientId, ContractNumber, StartsAt, IsArchived) VALUES (@BrokerId, @ClientId, 'MC-1', now(), false)");
                // Column prefix shared by the four deals. DealTypeId gets the broker's id, which
                // the DealTypeLocale rows in the batch below reuse.
                const string deal = "INSERT INTO Deal (BrokerId, ClientId, DateCreated, DealTypeId, LeadUserId, ";
                ExecutedDealId = Insert(deal + "DealStageId, RentableAreaDiscrete) VALUES (@BrokerId, @ClientId, now(), @BrokerId, @UserId, 5, 100)");
                LiveDealId = Insert(deal + "MasterContractId, DealStageId, RentableAreaDiscrete) VALUES (@BrokerId, @ClientId, now(), @BrokerId, @UserId, @MasterContractId, 2, 150)");
                // The range replaces a discrete area. The stats test expects this deal to count as
                // 300 m2, its maximum.
                LargeDealId = Insert(deal + "DealStageId, RentableAreaMin, RentableAreaMax) VALUES (@BrokerId, @ClientId, now(), @BrokerId, @UserId, 4, 200, 300)");
                // DateDead marks this deal dead. The stats test expects its 80 m2 in no stage, so
                // inquiry stays 0.
                DeadDealId = Insert(deal + "DealStageId, RentableAreaDiscrete, DateDead) VALUES (@BrokerId, @ClientId, now(), @BrokerId, @UserId, 1, 80, now())");
                // The first option gets the tower object at the next line and the second gets
                // none. FullDealRepositoryTests expects object counts 1 and 0, in this order.
                OptionId = Insert("INSERT INTO DealOption (DealId) VALUES (@LiveDealId)");
                OptionObjectId = Insert("INSERT INTO DealOptionObject (DealOptionId, AssetObjectId, IsFullyAssigned) VALUES (@OptionId, @AssetObjectId, false)");
                EmptyOptionId = Insert("INSERT INTO DealOption (DealId) VALUES (@LiveDealId)");
                RepresentativeId = Insert("INSERT INTO Representative (ClientId, Name, BrokerId, IsMain, IsBroker) VALUES (@ClientId, 'Rep', @BrokerId, true, false)");
                // This comment has a lower id than the 'Older' one inserted in the batch, but a
                // later date. The newest comment by date and the one with the highest id therefore
                // differ.
                LatestCommentId = Insert("INSERT INTO DealComment (Body, CreatedAt, UserId, DealId) VALUES ('Newer', now(), @UserId, @LiveDealId)");
                // Bound to this object like Insert, so every id above is set. Space type, deal
                // type, and dead-stage outcome and reason ids all reuse BrokerId, keeping them
                // apart per scene. The locale order differs between them: locale 2 carries 'Novy
                // najem' and 'Kancelar', while locale 1 carries 'Ztraceno' and 'Cena'. The single
                // journal row and the two stage-date updates feed the recent-deal and activity
                // tests.
                context.Execute(@"INSERT INTO DealOptionSpace (DealOptionObjectId, SpaceId) VALUES (@OptionObjectId, @SpaceId);
                    INSERT INTO DealRepresentative (DealId, RepresentativeId) VALUES (@LiveDealId, @RepresentativeId);
                    INSERT INTO DealMarket (DealId, MarketId) VALUES (@LiveDealId, @MarketId);
                    INSERT INTO DealSpaceType (DealId, SpaceTypeId) VALUES (@LiveDealId, @BrokerId);
                    INSERT INTO SpaceTypeLocale (SpaceTypeId, LocaleId, Value) VALUES (@BrokerId, 2, 'Kancelar'), (@BrokerId, 1, 'Office');
                    INSERT INTO DealTypeLocale (DealTypeId, LocaleId, Value) VALUES (@BrokerId, 2, 'Novy najem'), (@BrokerId, 1, 'New lease');
                    INSERT INTO DealAttachment (DealId, AttachmentTypeId, FileName, Url, UploadDate) VALUES (@LiveDealId, 1, 'a.pdf', 'http://files/a.pdf', now());
                    INSERT INTO DealComment (Body, CreatedAt, UserId, DealId) VALUES ('Older', now() - interval '1 day', @UserId, @LiveDealId);
                    INSERT INTO DealComment (Body, CreatedAt, UserId, DealId) VALUES ('Gone', now(), @UserId, @DeadDealId);
                    INSERT INTO Journal (Timestamp, UserId, ChangeType, EntityId, EntityType, CorrelationId, PropertyName) VALUES (now(), @UserId, 2, @LiveDealId, 5, gen_random_uuid(), 'DealStageId');
                    UPDATE Deal SET LastSetInquiryStageAt = now() - interval '2 days', LastSetViewingStageAt = now() WHERE Id = @LiveDealId;
                    UPDATE Deal SET LastSetInquiryStageAt = now() - interval '2 days', LastSetUnderOfferStageAt = now() WHERE Id = @LargeDealId;
                    INSERT INTO DealDeadStageOutcomeLocale (DealDeadStageOutcomeId, LocaleId, Value) VALUES (@BrokerId, 1, 'Ztraceno'), (@BrokerId, 2, 'Lost');
                    INSERT INTO DealDeadStageReasonLocale (DealDeadStageReasonId, LocaleId, Value) VALUES (@BrokerId, 1, 'Cena'), (@BrokerId, 2, 'Price');
                    INSERT INTO DealDeadStageInformation (DealId, DealDeadStageOutcomeId, DealDeadStageReasonId, Notes) VALUES (@DeadDealId, 0, 0, 'Died before')", this);
                // Inserted after the batch's 'Died before' row, which has outcome and reason 0.
                // This row gets the higher id and points at the named outcome and reason, and
                // FullDealRepositoryTests reads 'Ztraceno' and 'Price' through it.
                DeadInformationId = Insert("INSERT INTO DealDeadStageInformation (DealId, DealDeadStageOutcomeId, DealDeadStageReasonId, Notes) VALUES (@DeadDealId, @BrokerId, @BrokerId, 'Too dear')");
            }
        }
    }
}
