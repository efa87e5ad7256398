-- The WordPress tables, as NHibernate's SchemaExport makes them from Mappings/WordPress.hbm.xml, kept on each start.

CREATE TABLE IF NOT EXISTS Account (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Type INTEGER not null,
    OwnerId BINARY(16),
    Enabled TINYINT(1),
    CheckIntervalBySeconds INTEGER,
    IsDefault TINYINT(1),
    Name VARCHAR(255),
    OrderIndex INTEGER,
    Config TEXT,
    primary key (Id)
) ENGINE=InnoDB;

-- The Microsoft 365 account's columns (Mappings/Microsoft365.hbm.xml), also on an account table made before them.
ALTER TABLE Account ADD COLUMN IF NOT EXISTS EmailAddress VARCHAR(255), ADD COLUMN IF NOT EXISTS FullName VARCHAR(255),
    ADD COLUMN IF NOT EXISTS SignatureBinaryFileId BINARY(16), ADD COLUMN IF NOT EXISTS AutoSync TINYINT(1);
-- The IMAP e-mail account's columns (Mappings/Email.hbm.xml).
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Username VARCHAR(255), ADD COLUMN IF NOT EXISTS Password VARCHAR(255),
    ADD COLUMN IF NOT EXISTS OutgoingUsername VARCHAR(255), ADD COLUMN IF NOT EXISTS OutgoingPassword VARCHAR(255),
    ADD COLUMN IF NOT EXISTS IncomingServer TEXT, ADD COLUMN IF NOT EXISTS OutgoingServer TEXT;
-- The Outlook account's profile (Mappings/OutlookSync.hbm.xml).
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Profile VARCHAR(255);

CREATE TABLE IF NOT EXISTS JalneLixWordPressUser (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Username VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    UserId BINARY(16),
    FirstName VARCHAR(255),
    MiddleName VARCHAR(255),
    LastName VARCHAR(255),
    EmailAddresses TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressContactCustomField (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    FieldName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTicket (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    UserId BINARY(16),
    TicketId INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTicketHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTicketToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    TicketId BIGINT,
    ContactId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTicketToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTax (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaxHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCurrency (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Code VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCurrencyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNoteType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskPriority (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskPriorityHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProjectType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillServiceType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillServiceTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillStatusHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunity (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressContactToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressContactToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCompanyToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CompanyId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCompanyToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNoteToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    NoteId BIGINT,
    CompanyId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNoteToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    NoteId BIGINT,
    ContactId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNoteToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    NoteId BIGINT,
    CategoryId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteToCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNoteToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    NoteId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    WaybillId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    WaybillId BIGINT,
    CompanyId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    TaskId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    TaskId BIGINT,
    CompanyId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    OpportunityId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CompanyId BIGINT,
    OpportunityId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    OpportunityId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityToTask (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    OpportunityId BIGINT,
    TaskId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityToTaskHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityToNote (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    NoteId BIGINT,
    OpportunityId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityToNoteHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCompanyCustomField (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    FieldName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCompanyCustomFieldHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressContactCustomFieldHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProjectCustomField (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    FieldName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectCustomFieldHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityCustomField (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    FieldName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityCustomFieldHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskCustomField (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    FieldName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskCustomFieldHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressOpportunityStage (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressOpportunityStageHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTask (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Subject VARCHAR(255),
    StartDate DATETIME,
    EndDate DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Subject VARCHAR(255),
    StartTime DATETIME,
    EndTime DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCalendarHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProduct (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Title VARCHAR(255),
    UnitPrice DECIMAL(19,5),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProductHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskStatusHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CompanyName VARCHAR(255),
    EmailAddresses TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressInvoiceToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    InvoiceId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressInvoiceToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressInvoiceToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CompanyId BIGINT,
    InvoiceId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressInvoiceToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressContactToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    CategoryId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressContactToCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCompanyToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CompanyId BIGINT,
    CategoryId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCompanyToCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillPackageType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillPackageTypeHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybill (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    WaybillNumber INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressContactToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ContactId BIGINT,
    CompanyId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressContactToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProjectToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    ProjectId BIGINT,
    CategoryId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectToCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressWaybillDiscount (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressWaybillDiscountHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProjectStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectStatusHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProjectPriority (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectPriorityHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressTaskToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    TaskId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressTaskToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    TicketId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressNote (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressNoteHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    Path VARCHAR(255),
    UserId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCalendarToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CalendarId BIGINT,
    CompanyId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCalendarToCompanyHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCalendarToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CalendarId BIGINT,
    ContactId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCalendarToContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressCalendarToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    CalendarId BIGINT,
    ProjectId BIGINT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressCalendarToProjectHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressInvoicePayment (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    InvoiceId BIGINT,
    WordPressInvoiceType INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixWordPressInvoice (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ExternalId BIGINT,
    ModifiedOn DATETIME,
    Entity TEXT,
    InvoiceNumber VARCHAR(255),
    WordPressInvoiceType INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WordPressInvoiceHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId BIGINT,
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    primary key (Id)
) ENGINE=InnoDB;
