-- Contacts, their e-mail and post addresses and custom field definitions, companies, projects with their types, statuses, priorities and the projects' auto items, as
-- Mappings/Contacts.hbm.xml maps them.

CREATE TABLE IF NOT EXISTS Contact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    IndexUpdate INTEGER,
    Prefix VARCHAR(255),
    FirstName VARCHAR(255),
    LastName VARCHAR(255),
    MiddleName VARCHAR(255),
    JobTitle VARCHAR(255),
    Comment TEXT,
    Homepage VARCHAR(255),
    IsDisabled TINYINT(1),
    IsPurchased TINYINT(1),
    Prohibited TINYINT(1),
    Priority DECIMAL(19,5),
    Birthday DATETIME,
    LastActivityTime DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS EmailAddress (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Email VARCHAR(255),
    Label VARCHAR(255),
    IsDefault TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PostAddress (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Country VARCHAR(255),
    Region VARCHAR(255),
    City VARCHAR(255),
    Zip VARCHAR(255),
    Street1 VARCHAR(255),
    Street2 VARCHAR(255),
    Street3 VARCHAR(255),
    Street4 VARCHAR(255),
    Label VARCHAR(255),
    FullAddress VARCHAR(1024),
    IsDefault TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ContactMeta (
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

CREATE TABLE IF NOT EXISTS CompanyMeta (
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

CREATE TABLE IF NOT EXISTS ProjectMeta (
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

CREATE TABLE IF NOT EXISTS Company (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    IndexUpdate INTEGER,
    Name VARCHAR(255),
    Comment TEXT,
    Homepage VARCHAR(255),
    IsDisabled TINYINT(1),
    IsPurchased TINYINT(1),
    Priority DECIMAL(19,5),
    LastActivityTime DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ProjectType (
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

CREATE TABLE IF NOT EXISTS ProjectAutoItem (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ItemName VARCHAR(255),
    ItemType INTEGER,
    ItemId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ProjectAutoItemToType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    AutoItemId BINARY(16),
    TypeId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Project (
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
    TicketId VARCHAR(255),
    IndexUpdate INTEGER,
    Comment TEXT,
    AllowItemPanels INTEGER,
    AllowEditStatus TINYINT(1),
    AllowEditPercentComplete TINYINT(1),
    AllowEditAll TINYINT(1),
    PercentComplete DECIMAL(19,5),
    TypeId BINARY(16),
    Status BINARY(16),
    Priority BINARY(16),
    StartDate DATETIME,
    DueDate DATETIME,
    IsDisabled TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ProjectStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Type INTEGER,
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    Complete INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ProjectPriority (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Type INTEGER,
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    Complete INTEGER,
    primary key (Id)
) ENGINE=InnoDB;
