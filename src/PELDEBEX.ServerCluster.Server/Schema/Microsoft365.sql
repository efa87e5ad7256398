-- The Microsoft 365 token, mail, contact and calendar state tables, as NHibernate's SchemaExport makes it from
-- Mappings/Microsoft365.hbm.xml, kept on each start (the account table and its Microsoft 365 columns are in Schema/WordPress.sql).

CREATE TABLE IF NOT EXISTS Microsoft365Token (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    RefreshToken TEXT,
    AccessToken TEXT,
    ExpiredDate DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Microsoft365EmailSyncEntityState (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LastCircleEntityState VARCHAR(255),
    IsStable TINYINT(1),
    IsPaired TINYINT(1),
    IsSynced TINYINT(1),
    JalneLixHeaderId BINARY(16),
    JalneLixHeaderTimestamp BIGINT,
    JalneLixHeaderIsRemoved TINYINT(1),
    ExternalHeaderId VARCHAR(255),
    ExternalHeaderTimestamp BIGINT,
    ExternalHeaderIsRemoved TINYINT(1),
    LastSyncJalneLixTimestamp BIGINT,
    LastSyncJalneLixIsRemoved TINYINT(1),
    LastSyncExternalTimestamp BIGINT,
    LastSyncExternalIsRemoved TINYINT(1),
    RealId BINARY(16),
    UserName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Microsoft365ContactSyncEntityState (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LastCircleEntityState VARCHAR(255),
    IsStable TINYINT(1),
    IsPaired TINYINT(1),
    IsSynced TINYINT(1),
    JalneLixHeaderId BINARY(16),
    JalneLixHeaderTimestamp BIGINT,
    JalneLixHeaderIsRemoved TINYINT(1),
    ExternalHeaderId VARCHAR(255),
    ExternalHeaderTimestamp BIGINT,
    ExternalHeaderIsRemoved TINYINT(1),
    LastSyncJalneLixTimestamp BIGINT,
    LastSyncJalneLixIsRemoved TINYINT(1),
    LastSyncExternalTimestamp BIGINT,
    LastSyncExternalIsRemoved TINYINT(1),
    RealId BINARY(16),
    UserName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Microsoft365CalendarSyncEntityState (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LastCircleEntityState VARCHAR(255),
    IsStable TINYINT(1),
    IsPaired TINYINT(1),
    IsSynced TINYINT(1),
    JalneLixHeaderId BINARY(16),
    JalneLixHeaderTimestamp BIGINT,
    JalneLixHeaderIsRemoved TINYINT(1),
    JalneLixHeaderUId VARCHAR(255),
    ExternalHeaderId VARCHAR(255),
    ExternalHeaderTimestamp BIGINT,
    ExternalHeaderIsRemoved TINYINT(1),
    ExternalHeaderUId VARCHAR(255),
    LastSyncJalneLixTimestamp BIGINT,
    LastSyncJalneLixIsRemoved TINYINT(1),
    LastSyncExternalTimestamp BIGINT,
    LastSyncExternalIsRemoved TINYINT(1),
    RealId BINARY(16),
    UserName VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;
