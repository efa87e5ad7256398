-- The tables of Mappings/Opportunities.hbm.xml: opportunities, their properties and links, e-mails and documents.

CREATE TABLE IF NOT EXISTS OpportunityMeta (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    ColumnName VARCHAR(255),
    Description VARCHAR(255),
    DataType INTEGER,
    ColumnLength INTEGER,
    IsDeleted TINYINT(1),
    Printable TINYINT(1),
    DataValues TEXT,
    AllowMultipleSelect TINYINT(1),
    SectionName VARCHAR(255),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Opportunity (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    Name VARCHAR(255),
    Comment TEXT,
    ExpiryDate DATETIME,
    FollowUpDate DATETIME,
    StageId BINARY(16),
    TypeId BINARY(16),
    SaleAmount DECIMAL(19,5),
    CurrencyId BINARY(16),
    Probability INTEGER,
    CustomField1 VARCHAR(255),
    CustomField2 VARCHAR(255),
    CustomField3 VARCHAR(255),
    CustomField4 VARCHAR(255),
    CustomField5 VARCHAR(255),
    CustomField6 VARCHAR(255),
    CustomField7 VARCHAR(255),
    CustomField8 VARCHAR(255),
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityStage (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    IsCompletedWon TINYINT(1),
    IsCompletedLost TINYINT(1),
    Probability INTEGER,
    Color VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityTracking (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    StageId BINARY(16),
    UserId BINARY(16),
    ModifiedOn DATETIME,
    OpportunityId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityAssignee (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    OpportunityId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityAttachment (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    BinaryFileId BINARY(16),
    AttachmentName VARCHAR(255),
    OpportunityId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityReminder (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Type INTEGER,
    TimeBeforeStart INTEGER,
    OpportunityId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    ProjectId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToPhone (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    PhoneId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToEmail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    EmailId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    CalendarId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Email (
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
    MessageId VARCHAR(255),
    Subject VARCHAR(255),
    SentOn DATETIME,
    Size BIGINT,
    HasAttachment TINYINT(1),
    IndexUpdate INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Document (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    Name VARCHAR(255),
    Size BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToDocument (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    DocumentId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToInvoice (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    InvoiceId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;


-- A deleted opportunity's id waits in OpportunityIndexHistory until the indexer removes its document (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS OpportunityIndexDelete AFTER DELETE ON Opportunity FOR EACH ROW
    INSERT IGNORE INTO OpportunityIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);
