-- The Melvanex database in PostgreSQL, which stands in for the SQL Server the code was written for.
-- Names are unquoted PascalCase, which PostgreSQL folds to lower case, as DapperExtensions writes
-- them; "user" alone is quoted, being a reserved word. The scripts load this file into a fresh
-- database.

CREATE TABLE Asset (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    MarketId integer,
    Name text NOT NULL,
    CountryId integer,
    Street text,
    StreetAddress text,
    City text,
    PostCode text,
    State integer NOT NULL DEFAULT 0
);

CREATE TABLE AssetLandlord (
    Id serial PRIMARY KEY,
    AssetId integer NOT NULL,
    LandlordId integer NOT NULL
);

CREATE TABLE AssetObject (
    Id serial PRIMARY KEY,
    AssetId integer NOT NULL,
    Name text NOT NULL,
    BrokerId integer NOT NULL,
    CountryId integer,
    Street text,
    StreetAddress text,
    City text,
    PostCode text,
    IsDisplayOnStackingPlan boolean NOT NULL
);

CREATE TABLE AttachmentType (
    Id serial PRIMARY KEY,
    Name text
);

CREATE TABLE AttachmentTypeLocale (
    Id serial PRIMARY KEY,
    LocaleId integer NOT NULL,
    AttachmentTypeId integer NOT NULL,
    Value text
);

CREATE TABLE Broker (
    Id serial PRIMARY KEY,
    Name text NOT NULL
);

CREATE TABLE Client (
    Id serial PRIMARY KEY,
    State integer NOT NULL,
    Name text NOT NULL,
    CountryId integer,
    Street text,
    StreetAddress text,
    City text,
    PostCode text,
    Notes text,
    BrokerId integer NOT NULL,
    BrokerDatabaseRecordId text,
    ShortName text,
    IndustryId integer,
    Latitude double precision,
    Longitude double precision
);

CREATE TABLE Contract (
    Id serial PRIMARY KEY,
    AdditionalCosts numeric(18,2),
    BrokerId integer NOT NULL,
    GarageMonthlyRentCost numeric(18,2),
    GarageMonthlyRentCostPerGarage numeric(18,2),
    OtherCosts numeric(18,2),
    SpaceId integer NOT NULL,
    SpaceMonthlyRentCostPerMeter numeric(18,2),
    VATCosts numeric(18,2),
    MasterContractId integer NOT NULL,
    RenewalEndDate timestamp,
    RenewalTill timestamp,
    RenewalValue integer,
    RentableArea numeric(18,2) NOT NULL,
    SpaceTypeId integer
);

CREATE TABLE ContractComment (
    Id serial PRIMARY KEY,
    Body text NOT NULL,
    CreatedAt timestamp NOT NULL,
    UserId integer NOT NULL,
    BrokerId integer NOT NULL,
    MasterContractId integer NOT NULL
);

CREATE TABLE Deal (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    ClientId integer NOT NULL,
    DateCreated timestamp NOT NULL,
    StartDate timestamp,
    RentableAreaMin numeric(18,2),
    RentableAreaMax numeric(18,2),
    RentableAreaDiscrete numeric(18,2),
    DealStageId integer NOT NULL,
    DealTypeId integer NOT NULL,
    DateDead timestamp,
    DateExecuted timestamp,
    LeadUserId integer,
    LastSetExecutedStageAt timestamp,
    LastSetInquiryStageAt timestamp,
    LastSetNegotiatingStageAt timestamp,
    LastSetUnderOfferStageAt timestamp,
    LastSetViewingStageAt timestamp,
    MasterContractId integer
);

CREATE TABLE DealAttachment (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL,
    AttachmentTypeId integer NOT NULL,
    FileName text NOT NULL,
    FileType text,
    Url text NOT NULL,
    UploadDate timestamp NOT NULL
);

CREATE TABLE DealComment (
    Id serial PRIMARY KEY,
    Body text NOT NULL,
    CreatedAt timestamp NOT NULL,
    UserId integer NOT NULL,
    DealId integer NOT NULL
);

CREATE TABLE DealDeadStageInformation (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL,
    DealDeadStageOutcomeId integer NOT NULL,
    DealDeadStageReasonId integer NOT NULL,
    Notes text
);

CREATE TABLE DealDeadStageOutcomeLocale (
    Id serial PRIMARY KEY,
    DealDeadStageOutcomeId integer NOT NULL,
    LocaleId integer NOT NULL,
    Value text
);

CREATE TABLE DealDeadStageReasonLocale (
    Id serial PRIMARY KEY,
    DealDeadStageReasonId integer NOT NULL,
    LocaleId integer NOT NULL,
    Value text
);

CREATE TABLE DealMarket (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL,
    MarketId integer NOT NULL
);

CREATE TABLE DealOption (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL
);

CREATE TABLE DealOptionObject (
    Id serial PRIMARY KEY,
    DealOptionId integer NOT NULL,
    AssetObjectId integer NOT NULL,
    IsFullyAssigned boolean NOT NULL
);

CREATE TABLE DealOptionSpace (
    Id serial PRIMARY KEY,
    DealOptionObjectId integer NOT NULL,
    SpaceId integer NOT NULL
);

CREATE TABLE DealRepresentative (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL,
    RepresentativeId integer NOT NULL
);

CREATE TABLE DealSpaceType (
    Id serial PRIMARY KEY,
    DealId integer NOT NULL,
    SpaceTypeId integer NOT NULL
);

CREATE TABLE DealStageLocale (
    Id serial PRIMARY KEY,
    Value text,
    DealStageId integer NOT NULL,
    LocaleId integer NOT NULL
);

CREATE TABLE DealTypeLocale (
    Id serial PRIMARY KEY,
    Value text,
    DealTypeId integer NOT NULL,
    LocaleId integer NOT NULL
);

CREATE TABLE ExecutedContract (
    Id serial PRIMARY KEY,
    ExecutedMasterContractId integer NOT NULL,
    ContractId integer NOT NULL,
    SpaceId integer NOT NULL,
    RentableArea numeric(18,2) NOT NULL
);

CREATE TABLE ExecutedMasterContract (
    Id serial PRIMARY KEY,
    ClientId integer NOT NULL,
    ContractNumber text,
    DateExecuted timestamp NOT NULL,
    DealId integer NOT NULL,
    EndsAt timestamp,
    MasterContractId integer NOT NULL,
    StartsAt timestamp NOT NULL
);

CREATE TABLE Floor (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    AssetId integer NOT NULL,
    AssetObjectId integer NOT NULL,
    Number integer NOT NULL,
    Name text
);

CREATE TABLE IndustryLocale (
    Id serial PRIMARY KEY,
    LocaleId integer NOT NULL,
    IndustryId integer NOT NULL,
    Value text
);

CREATE TABLE Journal (
    Id serial PRIMARY KEY,
    Timestamp timestamp NOT NULL,
    UserId integer,
    ChangeType integer NOT NULL,
    EntityId integer NOT NULL,
    EntityType integer NOT NULL,
    NewValue text,
    OldValue text,
    PropertyName text,
    CorrelationId uuid NOT NULL
);

CREATE TABLE Landlord (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    Name text NOT NULL
);

CREATE TABLE Locale (
    Id serial PRIMARY KEY,
    LanguageCode text NOT NULL
);

CREATE TABLE LocalizedLocale (
    Id serial PRIMARY KEY,
    InLocaleId integer NOT NULL,
    LocaleId integer NOT NULL,
    Value text
);

CREATE TABLE Market (
    Id serial PRIMARY KEY,
    Name text NOT NULL
);

CREATE TABLE MasterContract (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    ClientId integer NOT NULL,
    ContractNumber text,
    EndsAt timestamp,
    StartsAt timestamp NOT NULL,
    RenewalEndDate timestamp,
    RenewalTill timestamp,
    RenewalValue integer,
    IsArchived boolean NOT NULL,
    RenewalStrategyId integer
);

CREATE TABLE MasterContractAttachment (
    Id serial PRIMARY KEY,
    MasterContractId integer NOT NULL,
    AttachmentTypeId integer NOT NULL,
    FileName text NOT NULL,
    FileType text,
    Url text NOT NULL,
    UploadDate timestamp NOT NULL
);

CREATE TABLE RenewalStrategyLocale (
    Id serial PRIMARY KEY,
    Value text,
    RenewalStrategyId integer NOT NULL,
    LocaleId integer NOT NULL
);

CREATE TABLE Representative (
    Id serial PRIMARY KEY,
    ClientId integer NOT NULL,
    Name text NOT NULL,
    MobilePhone text,
    OfficePhone text,
    Position text,
    Email text,
    BrokerId integer NOT NULL,
    CompanyName text,
    IsMain boolean NOT NULL,
    IsBroker boolean NOT NULL
);

CREATE TABLE Role (
    Id serial PRIMARY KEY,
    Name text NOT NULL
);

CREATE TABLE RoleLocale (
    Id serial PRIMARY KEY,
    LocaleId integer NOT NULL,
    RoleId integer NOT NULL,
    Value text
);

CREATE TABLE Space (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    AssetId integer NOT NULL,
    AssetObjectId integer NOT NULL,
    FloorId integer NOT NULL,
    SpaceTypeId integer,
    Name text,
    NumericNumber integer,
    TextNumber text,
    RentableArea numeric(18,2) NOT NULL,
    AskingPrice numeric(18,2)
);

CREATE TABLE SpaceAvailabilityStats (
    Id serial PRIMARY KEY,
    Date timestamp NOT NULL,
    TotalAvailableArea numeric(18,2) NOT NULL,
    TotalSpacesArea numeric(18,2) NOT NULL,
    BrokerId integer NOT NULL,
    AssetId integer NOT NULL
);

CREATE TABLE SpaceTypeLocale (
    Id serial PRIMARY KEY,
    SpaceTypeId integer NOT NULL,
    LocaleId integer NOT NULL,
    Value text
);

CREATE TABLE SpecialSymbol (
    Id serial PRIMARY KEY,
    BrokerId integer NOT NULL,
    SymbolTypeId integer NOT NULL,
    Value text NOT NULL
);

CREATE TABLE "user" (
    Id serial PRIMARY KEY,
    BrokerId integer,
    Email text NOT NULL,
    DisplayName text,
    RoleId integer NOT NULL
);

CREATE TABLE UserInvitation (
    Id serial PRIMARY KEY,
    AcceptedAt timestamp,
    SentAt timestamp NOT NULL,
    Token text NOT NULL,
    UserId integer NOT NULL
);

CREATE TABLE UserInvitationHistory (
    Id serial PRIMARY KEY,
    InvitationId integer NOT NULL,
    TimeStamp timestamp NOT NULL
);

-- Assets, towers, floors and stacking plan: the leases that let a space now (their master contract
-- covers today, its start and end days counted), and each asset's total area and the area of its
-- spaces that no such lease lets.
CREATE VIEW CurrentLease AS
SELECT c.SpaceId, s.AssetId, mc.ClientId, c.SpaceMonthlyRentCostPerMeter, c.Id AS ContractId,
    mc.Id AS MasterContractId, mc.StartsAt
FROM Contract c
JOIN MasterContract mc ON mc.Id = c.MasterContractId
JOIN Space s ON s.Id = c.SpaceId
WHERE CURRENT_DATE BETWEEN mc.StartsAt::date AND COALESCE(mc.EndsAt::date, 'infinity');

CREATE VIEW AssetArea AS
SELECT a.Id AS AssetId,
       COALESCE(SUM(s.RentableArea), 0) AS TotalArea,
       COALESCE(SUM(s.RentableArea) FILTER (WHERE NOT EXISTS
           (SELECT 1 FROM CurrentLease l WHERE l.SpaceId = s.Id)), 0) AS AvailableArea
FROM Asset a
LEFT JOIN Space s ON s.AssetId = a.Id
GROUP BY a.Id;

-- Spaces and availability statistics: the day's figures of an asset, kept in SpaceAvailabilityStats
-- one row a day. A lease covers the days from its master contract's start to its end (or on without
-- an end).

-- Adds the differences to the asset's row of the day; a missing row starts from the asset's latest
-- earlier figures, or from zero.
CREATE PROCEDURE addAvailabilityStats(statsDate timestamp, totalDif numeric, availableDif numeric,
    statsAssetId integer, statsBrokerId integer)
LANGUAGE sql AS $$
    UPDATE SpaceAvailabilityStats
    SET TotalSpacesArea = TotalSpacesArea + totalDif, TotalAvailableArea = TotalAvailableArea + availableDif
    WHERE AssetId = statsAssetId AND Date = statsDate::date;

    INSERT INTO SpaceAvailabilityStats (Date, TotalAvailableArea, TotalSpacesArea, BrokerId, AssetId)
    SELECT statsDate::date, COALESCE(p.TotalAvailableArea, 0) + availableDif,
        COALESCE(p.TotalSpacesArea, 0) + totalDif, statsBrokerId, statsAssetId
    FROM (SELECT 1) one
    LEFT JOIN (SELECT TotalAvailableArea, TotalSpacesArea FROM SpaceAvailabilityStats
        WHERE AssetId = statsAssetId AND Date < statsDate::date ORDER BY Date DESC LIMIT 1) p ON TRUE
    WHERE NOT EXISTS (SELECT 1 FROM SpaceAvailabilityStats WHERE AssetId = statsAssetId AND Date = statsDate::date);
$$;

-- Writes the asset's total area and the area of its spaces that no lease covers on the date (today
-- when null) as that day's row.
CREATE PROCEDURE setupAvailabilityForAsset("AssetId" integer, "BrokerId" integer, "Date" timestamptz)
LANGUAGE sql AS $$
    DELETE FROM SpaceAvailabilityStats WHERE AssetId = "AssetId" AND Date = COALESCE("Date", CURRENT_DATE)::date;

    INSERT INTO SpaceAvailabilityStats (Date, TotalAvailableArea, TotalSpacesArea, BrokerId, AssetId)
    SELECT COALESCE("Date", CURRENT_DATE)::date,
        COALESCE(SUM(s.RentableArea) FILTER (WHERE NOT EXISTS (SELECT 1 FROM Contract c
            JOIN MasterContract mc ON mc.Id = c.MasterContractId
            WHERE c.SpaceId = s.Id
                AND COALESCE("Date", CURRENT_DATE)::date BETWEEN mc.StartsAt::date AND COALESCE(mc.EndsAt::date, 'infinity'))), 0),
        COALESCE(SUM(s.RentableArea), 0), "BrokerId", "AssetId"
    FROM Space s
    WHERE s.AssetId = "AssetId";
$$;

-- Adds the area of the leases that have ended (only those ending today when "forToday") to today's
-- available area of their asset ("assetId"), or of every asset when it is null; a space that another
-- lease lets today stays let.
CREATE PROCEDURE processExpiredContracts("assetId" integer, "forToday" boolean)
LANGUAGE plpgsql AS $$
DECLARE
    ended record;
BEGIN
    FOR ended IN
        SELECT s.AssetId, a.BrokerId, SUM(c.RentableArea) AS Area
        FROM Contract c
        JOIN MasterContract mc ON mc.Id = c.MasterContractId
        JOIN Space s ON s.Id = c.SpaceId
        JOIN Asset a ON a.Id = s.AssetId
        WHERE mc.EndsAt::date <= CURRENT_DATE
            AND (NOT "forToday" OR mc.EndsAt::date = CURRENT_DATE)
            AND ("assetId" IS NULL OR s.AssetId = "assetId")
            AND NOT EXISTS (SELECT 1 FROM CurrentLease l WHERE l.SpaceId = c.SpaceId AND l.MasterContractId <> mc.Id)
        GROUP BY s.AssetId, a.BrokerId
    LOOP
        CALL addAvailabilityStats(CURRENT_DATE, 0, ended.Area, ended.AssetId, ended.BrokerId);
    END LOOP;
END
$$;
