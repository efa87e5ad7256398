-- The server's schema, as NHibernate's SchemaExport makes it from Mappings/*.hbm.xml, kept on each start, at the
-- schema version that Personal.Update aims at (UpdateDataFactory.TargetDatabaseVersion).

CREATE TABLE IF NOT EXISTS SCHEMAVERSION (
    VERSION INTEGER not null,
    DETAIL VARCHAR(4000)
) ENGINE=InnoDB;

INSERT INTO SCHEMAVERSION (VERSION, DETAIL) SELECT 208, '208' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SCHEMAVERSION);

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

CREATE TABLE IF NOT EXISTS Category (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    Path VARCHAR(255),
    Name VARCHAR(255),
    Comment VARCHAR(255),
    ParentId BINARY(16),
    IndexUpdate INTEGER,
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

CREATE TABLE IF NOT EXISTS Gathering (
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
    Name VARCHAR(255),
    Date DATETIME,
    Venue VARCHAR(255),
    Description TEXT,
    IndexStatus INTEGER,
    RosterId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS GatheringAttendee (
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
    Title VARCHAR(255),
    FirstName VARCHAR(255),
    MiddleName VARCHAR(255),
    LastName VARCHAR(255),
    CompanyName VARCHAR(255),
    EntityType INTEGER,
    EntityId BINARY(16),
    RSVPReceived TINYINT(1),
    AdultsInvited INTEGER,
    AdultsConfirmed INTEGER,
    AdultsAttended INTEGER,
    ChildrenInvited INTEGER,
    ChildrenConfirmed INTEGER,
    ChildrenAttended INTEGER,
    PledgedAmount DECIMAL(19,5),
    PaidAmount DECIMAL(19,5),
    CheckNumber VARCHAR(255),
    GatheringId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Roster (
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
    Name VARCHAR(255),
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS RosterMember (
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
    Title VARCHAR(255),
    FirstName VARCHAR(255),
    MiddleName VARCHAR(255),
    LastName VARCHAR(255),
    CompanyName VARCHAR(255),
    CompanyDisplayName VARCHAR(255),
    Comments TEXT,
    EntityId BINARY(16),
    RosterId BINARY(16),
    ShowCompanyInPrintLabel TINYINT(1),
    IndexStatus INTEGER,
    EntityType VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PrincipalObjectSharing (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OwnerId BINARY(16),
    RelationInfoId BINARY(16),
    PrincipalType VARCHAR(255),
    PrincipalId BINARY(16),
    EntityType VARCHAR(255),
    EntityId BINARY(16),
    AccessRight INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Privilege (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PrincipalSharingMap (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    EntityType VARCHAR(255),
    EntityId BINARY(16),
    AccessRight INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

-- One privilege for each type of record whose lists and rights go through the query service (EntityService).
INSERT IGNORE INTO Privilege (Id, Version, IsRemoved, Name)
SELECT UNHEX(MD5(Name)), 1, 0, Name FROM (SELECT 'Company' AS Name UNION ALL SELECT 'Contact' UNION ALL SELECT 'Document'
    UNION ALL SELECT 'Email' UNION ALL SELECT 'Gathering' UNION ALL SELECT 'InvoiceBase' UNION ALL SELECT 'Opportunity'
    UNION ALL SELECT 'Phone' UNION ALL SELECT 'Project' UNION ALL SELECT 'Roster' UNION ALL SELECT 'SavedSearch'
    UNION ALL SELECT 'Task' UNION ALL SELECT 'Waybill' UNION ALL SELECT 'SMSMain' UNION ALL SELECT 'Ticket'
    UNION ALL SELECT 'Note') AS Types;

-- The files of the file depot (ServerCluster.Common's BinaryFile), which tasks, tickets, phones and documents name; written by the raw
-- database access, which stores enum fields by name.
CREATE TABLE IF NOT EXISTS BinaryFile (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ObjectPath VARCHAR(255),
    DepotId BINARY(16),
    PdfDepotId BINARY(16),
    ConversionFlag VARCHAR(64),
    Type VARCHAR(64),
    Size BIGINT,
    primary key (Id)
) ENGINE=InnoDB;
