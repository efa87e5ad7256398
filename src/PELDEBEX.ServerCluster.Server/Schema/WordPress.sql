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
