-- The tables of Mappings/Relations.hbm.xml.

CREATE TABLE IF NOT EXISTS EntityRelation (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LeftId BINARY(16),
    LeftType INTEGER,
    RightId BINARY(16),
    RightType INTEGER,
    Type INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ItemRelation (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LeftType INTEGER,
    LeftId BINARY(16),
    RightType INTEGER,
    RightId BINARY(16),
    Direction INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ItemNew (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    ItemId BINARY(16),
    ItemType INTEGER,
    UserId BINARY(16),
    Direction INTEGER,
    IsKnown TINYINT(1),
    IsRead TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PropertyRelation (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    LeftType INTEGER,
    LeftId BINARY(16),
    RightType INTEGER,
    RightId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SharedEntity (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CategoryId BINARY(16),
    EntityType INTEGER,
    EntityId BINARY(16),
    UserId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SavedSearch (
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
    Conditions TEXT,
    Options TEXT,
    Layout TEXT,
    primary key (Id)
) ENGINE=InnoDB;
