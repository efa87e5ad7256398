-- The server's schema, as NHibernate's SchemaExport makes it from Mappings/*.hbm.xml, kept on each start.

CREATE TABLE IF NOT EXISTS JalneLixPersistedGrant (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    GrantKey VARCHAR(255),
    Type VARCHAR(255),
    SubjectId VARCHAR(255),
    ClientId VARCHAR(255),
    CreationTime DATETIME,
    Expiration DATETIME,
    Data MEDIUMTEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS GatheringToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    GatheringId BINARY(16),
    CategoryId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS RosterToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    RosterId BINARY(16),
    CategoryId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SystemUser (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Username VARCHAR(255),
    Password VARCHAR(255),
    HashedPassword VARCHAR(255),
    FirstName VARCHAR(255),
    MiddleName VARCHAR(255),
    LastName VARCHAR(255),
    FullName VARCHAR(255),
    ParentId BINARY(16),
    SystemContactId BINARY(16),
    RoleId BINARY(16),
    IsEnabled TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Role (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;
