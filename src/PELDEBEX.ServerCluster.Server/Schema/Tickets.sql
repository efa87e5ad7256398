-- The tickets', waybills' and phone calls' tables, as Mappings/Tickets.hbm.xml maps them.

CREATE TABLE IF NOT EXISTS Ticket (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    DisplayName VARCHAR(255),
    TicketId INTEGER not null AUTO_INCREMENT,
    CompanyName VARCHAR(255),
    FirstName VARCHAR(255),
    LastName VARCHAR(255),
    EmailAddress VARCHAR(255),
    PhoneNumber VARCHAR(255),
    Subject VARCHAR(255),
    Comment TEXT,
    IsReplied TINYINT(1),
    IsCreateEntry TINYINT(1),
    OnBehalf VARCHAR(255),
    TicketUrl VARCHAR(255),
    IndexStatus INTEGER,
    StatusId BINARY(16),
    CategoryId BINARY(16),
    primary key (Id),
    unique key (TicketId)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketAssignee (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TicketId BINARY(16),
    UserId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    IsClose TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketReply (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TicketId BINARY(16),
    Date DATETIME,
    UserId BINARY(16),
    Content TEXT,
    PostBy VARCHAR(255),
    BinaryFileId BINARY(16),
    AttachmentName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TicketId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TicketId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Waybill (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    DisplayName VARCHAR(255),
    WaybillNumber INTEGER,
    Date DATETIME,
    PickupAtTime DATETIME,
    DeliverToTime DATETIME,
    PriceCodePickUp INTEGER,
    PriceCodeDeliverTo INTEGER,
    PriceCodeThirdParty INTEGER,
    NumberOfPiece INTEGER,
    TotalWeight DECIMAL(19,5),
    WaitingTimeSurcharge DECIMAL(19,5),
    Tax DECIMAL(19,5),
    SpecialInstruction TEXT,
    WeightSurcharge DECIMAL(19,5),
    SubTotal DECIMAL(19,5),
    Total DECIMAL(19,5),
    AccountCharged INTEGER,
    GasSurcharge DECIMAL(19,5),
    ChequeNumber VARCHAR(255),
    PaymentReceived DECIMAL(19,5),
    PickupAtContactName VARCHAR(255),
    PickupAtCompanyName VARCHAR(255),
    PickupAtPhoneNumber VARCHAR(255),
    DeliverToContactName VARCHAR(255),
    DeliverToCompanyName VARCHAR(255),
    DeliverToPhoneNumber VARCHAR(255),
    ThirdPartyContactName VARCHAR(255),
    ThirdPartyCompanyName VARCHAR(255),
    ThirdPartyPhoneNumber VARCHAR(255),
    ExtraStopCharge DECIMAL(19,5),
    ExtraStopAddress VARCHAR(255),
    WaitingTimeSurchargeComment VARCHAR(255),
    WeightSurchargeComment VARCHAR(255),
    IndexStatus INTEGER,
    StatusId BINARY(16),
    ServiceTypeId BINARY(16),
    PackageTypeId BINARY(16),
    DiscountName VARCHAR(255),
    DiscountType INTEGER,
    DiscountValue DECIMAL(19,5),
    PickupAtStreet1 VARCHAR(255),
    PickupAtStreet2 VARCHAR(255),
    PickupAtStreet3 VARCHAR(255),
    PickupAtStreet4 VARCHAR(255),
    PickupAtCity VARCHAR(255),
    PickupAtRegion VARCHAR(255),
    PickupAtCountry VARCHAR(255),
    PickupAtZip VARCHAR(255),
    DeliverToStreet1 VARCHAR(255),
    DeliverToStreet2 VARCHAR(255),
    DeliverToStreet3 VARCHAR(255),
    DeliverToStreet4 VARCHAR(255),
    DeliverToCity VARCHAR(255),
    DeliverToRegion VARCHAR(255),
    DeliverToCountry VARCHAR(255),
    DeliverToZip VARCHAR(255),
    ThirdPartyStreet1 VARCHAR(255),
    ThirdPartyStreet2 VARCHAR(255),
    ThirdPartyStreet3 VARCHAR(255),
    ThirdPartyStreet4 VARCHAR(255),
    ThirdPartyCity VARCHAR(255),
    ThirdPartyRegion VARCHAR(255),
    ThirdPartyCountry VARCHAR(255),
    ThirdPartyZip VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillTax (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    WaybillId BINARY(16),
    OrderIndex INTEGER,
    Name VARCHAR(255),
    Rate DECIMAL(19,5),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillTracking (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    WaybillId BINARY(16),
    Status INTEGER,
    Comment VARCHAR(255),
    UserId BINARY(16),
    ModifiedOn DATETIME,
    TrackingTime DATETIME,
    Location VARCHAR(255),
    Note VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Color VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillServiceType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillPackageType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillDiscount (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Type INTEGER,
    Value DECIMAL(19,5),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    WaybillId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    WaybillId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Phone (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    StartTime DATETIME,
    EndTime DATETIME,
    Duration INTEGER,
    SourceNumber VARCHAR(255),
    CallerName VARCHAR(255),
    CallerNumber VARCHAR(255),
    DestinationNumber VARCHAR(255),
    CalleeName VARCHAR(255),
    CalleeNumber VARCHAR(255),
    Status INTEGER,
    Direction INTEGER,
    IndexStatus INTEGER,
    Comment TEXT,
    StageId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneAddition (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    RecordingBinaryFileId BINARY(16),
    VoicemailBinaryFileId BINARY(16),
    StageId BINARY(16),
    IsKnown TINYINT(1),
    HasComment TINYINT(1),
    Comment TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    CalendarId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToEmail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    EmailId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToInvoice (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    InvoiceId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId BINARY(16),
    ProjectId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneCapture (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneRecordingCapture (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneRecordingId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneVoicemailCapture (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneVoicemailId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneCaptureConfiguration (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    PhoneLastSyncTime DATETIME,
    RecordingLastSyncTime DATETIME,
    VoicemailLastSyncTime DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneStage (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS UserExtension (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    Extension VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

-- The phone system monitor's one configuration row (PhoneCaptureConfigurationService.Load: id 00000001-0000-0000-0000-000000000000), no call taken in yet.
INSERT IGNORE INTO PhoneCaptureConfiguration (Id, Version, IsRemoved, PhoneLastSyncTime, RecordingLastSyncTime, VoicemailLastSyncTime)
VALUES (UNHEX('01000000000000000000000000000000'), 1, 0, '0001-01-01', '0001-01-01', '0001-01-01');

-- A deleted ticket's id waits in TicketIndexHistory until the indexer removes its document (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS TicketIndexDelete AFTER DELETE ON Ticket FOR EACH ROW
    INSERT IGNORE INTO TicketIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

-- A deleted phone call's and waybill's ids wait in their history tables until the indexer removes their documents (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS PhoneIndexDelete AFTER DELETE ON Phone FOR EACH ROW
    INSERT IGNORE INTO PhoneIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

CREATE TRIGGER IF NOT EXISTS WaybillIndexDelete AFTER DELETE ON Waybill FOR EACH ROW
    INSERT IGNORE INTO WaybillIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);
