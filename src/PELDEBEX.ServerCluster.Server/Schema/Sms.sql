-- The SMS tables, as NHibernate's SchemaExport makes them from Mappings/Sms.hbm.xml, kept on each start.

CREATE TABLE IF NOT EXISTS SMSMain (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    SMSNumber VARCHAR(255),
    CustomerName VARCHAR(255),
    CustomerNumber VARCHAR(255),
    IsKnown TINYINT(1),
    IsRead TINYINT(1),
    LastMessageTime DATETIME,
    LastMessageSummary VARCHAR(255),
    Status VARCHAR(255),
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SMSDetail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    SMSMainId BINARY(16),
    Type VARCHAR(255),
    IsIncoming TINYINT(1),
    Body TEXT,
    FailedReason VARCHAR(255),
    IsRead TINYINT(1),
    IsDraft TINYINT(1),
    Status VARCHAR(255),
    SentOn DATETIME,
    UserId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SMSToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    SMSId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SMSToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    SMSId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS UserSMSNumber (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    SMSNumber VARCHAR(255),
    IsDefaultForUser TINYINT(1),
    IsDefaultForSMSNumber TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS MessageTemplate (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Body TEXT,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS JalneLixSMSCapture (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    RealId VARCHAR(255),
    Status INTEGER,
    Data TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS ServerSetting (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    `Key` VARCHAR(255),
    `Value` TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS UserSetting (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    `Key` VARCHAR(255),
    `Value` TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneNumber (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CountryCode VARCHAR(255),
    AreaCode VARCHAR(255),
    LocalNumber VARCHAR(255),
    Extension VARCHAR(255),
    Label VARCHAR(255),
    IsDefault TINYINT(1),
    IsSupportSMS TINYINT(1),
    primary key (Id)
) ENGINE=InnoDB;

-- The setting that IndexBuilder.Start reads: which e-mails the index shows ("%owner%": only those of their owner).
INSERT INTO ServerSetting (Id, Version, IsRemoved, `Key`, `Value`)
SELECT UNHEX(MD5('indexEmail')), 1, 0, 'indexEmail', '' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM ServerSetting WHERE `Key` = 'indexEmail');

-- The setting that the search reads: the separator of multi-valued fields (";" when it has no value).
INSERT INTO ServerSetting (Id, Version, IsRemoved, `Key`, `Value`)
SELECT UNHEX(MD5('IndexMulStSep')), 1, 0, 'IndexMulStSep', NULL FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM ServerSetting WHERE `Key` = 'IndexMulStSep');

-- A deleted conversation's id waits in SMSMainIndexHistory until the indexer removes its document (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS SMSMainIndexDelete AFTER DELETE ON SMSMain FOR EACH ROW
    INSERT IGNORE INTO SMSMainIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

-- The setting that the desktop client's opportunity globals read at its start: the custom-field tab's name (its default when empty).
INSERT INTO ServerSetting (Id, Version, IsRemoved, `Key`, `Value`)
SELECT UNHEX(MD5('OPPORTUNITY_CUSTOM_FIELDS_NAME')), 1, 0, 'OPPORTUNITY_CUSTOM_FIELDS_NAME', '' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM ServerSetting WHERE `Key` = 'OPPORTUNITY_CUSTOM_FIELDS_NAME');

-- The setting that the desktop client's task globals read at its start: the custom-field tab's name (its default when empty).
INSERT INTO ServerSetting (Id, Version, IsRemoved, `Key`, `Value`)
SELECT UNHEX(MD5('TASK_CUSTOM_FIELDS_TAB_NAME')), 1, 0, 'TASK_CUSTOM_FIELDS_TAB_NAME', '' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM ServerSetting WHERE `Key` = 'TASK_CUSTOM_FIELDS_TAB_NAME');
