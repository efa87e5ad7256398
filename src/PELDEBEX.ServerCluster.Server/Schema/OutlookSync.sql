-- The Outlook sync's id pairs and exclusions, as Mappings/OutlookSync.hbm.xml maps them (the appointments whose sync headers it reads stand in Calendar.sql).

CREATE TABLE IF NOT EXISTS OutlookContactHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId VARCHAR(255),
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    OwnerId BINARY(16),
    StoreId VARCHAR(255),
    FolderId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OUTLOOK_CLNDR_HEADER_PAIR (
    Id BINARY(16) not null,
    Version INTEGER not null,
    LM DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId VARCHAR(255),
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    OWNER_ID BINARY(16),
    STR_ID VARCHAR(255),
    FLDR_ID VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookCategoryHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId VARCHAR(255),
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    OwnerId BINARY(16),
    StoreId VARCHAR(255),
    FolderId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookEmailHeaderPair (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    JalneLixId BINARY(16),
    JalneLixLastSync DATETIME,
    ExternalId VARCHAR(255),
    ExternalLastSync DATETIME,
    HeaderPairState INTEGER,
    OwnerId BINARY(16),
    StoreId VARCHAR(255),
    FolderId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookContactExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntityId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookCalendarExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntityId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookCategoryExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntityId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookEmailExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntityId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookContactOutlookExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntryId VARCHAR(255),
    StoreId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookCalendarOutlookExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntryId VARCHAR(255),
    StoreId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookCategoryOutlookExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntryId VARCHAR(255),
    StoreId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OutlookEmailOutlookExclusion (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    EntryId VARCHAR(255),
    StoreId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;
