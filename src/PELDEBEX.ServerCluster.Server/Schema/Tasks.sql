-- The tables of Mappings/Tasks.hbm.xml: tasks, notes, their properties and links.

CREATE TABLE IF NOT EXISTS Task (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    CreatedBy BINARY(16),
    CreatedOn DATETIME,
    ModifiedOn DATETIME,
    ModifiedBy BINARY(16),
    OwnerId BINARY(16),
    Subject VARCHAR(255),
    Description TEXT,
    StartDate DATETIME,
    EndDate DATETIME,
    PercentComplete DECIMAL(19,5),
    StatusId BINARY(16),
    PriorityId BINARY(16),
    TypeId BINARY(16),
    CustomField1 VARCHAR(255),
    CustomField2 VARCHAR(255),
    CustomField3 VARCHAR(255),
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    IsCompleted TINYINT(1),
    Name VARCHAR(255),
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    Complete INTEGER,
    Color VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

-- The status colour of the WordPress task status step, also on a table made before it.
ALTER TABLE TaskStatus ADD COLUMN IF NOT EXISTS Color VARCHAR(255);

CREATE TABLE IF NOT EXISTS TaskPriority (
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

CREATE TABLE IF NOT EXISTS TaskType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskAssignee (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    UserId BINARY(16),
    TaskId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskAttachment (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    BinaryFileId BINARY(16),
    AttachmentName VARCHAR(255),
    TaskId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskTracking (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    StatusId BINARY(16),
    PercentComplete DECIMAL(19,5),
    UserId BINARY(16),
    ModifiedOn DATETIME,
    TaskId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskReminder (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Type INTEGER,
    TimeBeforeStart INTEGER,
    TaskId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskTemplate (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Subject VARCHAR(255),
    Description TEXT,
    StartDateType VARCHAR(255),
    StartDateDaysAfter INTEGER,
    StartDate DATETIME,
    EndDateType VARCHAR(255),
    EndDateDaysAfter INTEGER,
    EndDate DATETIME,
    PercentComplete DECIMAL(19,5),
    Status TEXT,
    Priority TEXT,
    Type TEXT,
    Assignees TEXT,
    Attachments TEXT,
    RelatedEntities TEXT,
    PopupReminder TEXT,
    EmailReminder TEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    CalendarId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToDocument (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    DocumentId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToEmail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    EmailId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToInvoice (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    InvoiceId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToNote (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    NoteId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToPhone (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    PhoneId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    TaskId BINARY(16),
    ProjectId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToTask (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    TaskId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Note (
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
    NewHtml TEXT,
    OriginalHtml TEXT,
    TypeId BINARY(16),
    Subject VARCHAR(255),
    BinaryFileId BINARY(16),
    CommentId BINARY(16),
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteType (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    Color VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    CalendarId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToCategory (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    CategoryId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToDocument (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    DocumentId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToEmail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    EmailId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToInvoice (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    InvoiceId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToPhone (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    PhoneId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteToProject (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    NoteId BINARY(16),
    ProjectId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityToNote (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    OpportunityId BINARY(16),
    NoteId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

-- The extra fields of tasks and the other record types (ExtensionFactory), as JSON per record.
CREATE TABLE IF NOT EXISTS ObjectExtension (
    Id BINARY(16) not null,
    ObjectName VARCHAR(64) not null,
    Data MEDIUMTEXT,
    primary key (Id, ObjectName)
) ENGINE=InnoDB;

-- The statuses, priorities and types that a new task or note picks from (a task's status is read on each update).
INSERT IGNORE INTO TaskStatus (Id, Version, Timestamp, IsRemoved, IsCompleted, Name, IconIndex, IsDefault, OrderIndex, Complete) VALUES
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4A01'), 1, '2000-01-01', 0, 0, 'Not Started', 0, 1, 0, 0),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4A02'), 1, '2000-01-01', 0, 0, 'In Progress', 1, 0, 1, 50),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4A03'), 1, '2000-01-01', 0, 1, 'Completed', 2, 0, 2, 100);
INSERT IGNORE INTO TaskPriority (Id, Version, Timestamp, IsRemoved, Name, IconIndex, IsDefault, OrderIndex) VALUES
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4B01'), 1, '2000-01-01', 0, 'Low', 0, 0, 0),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4B02'), 1, '2000-01-01', 0, 'Normal', 1, 1, 1),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4B03'), 1, '2000-01-01', 0, 'High', 2, 0, 2);
INSERT IGNORE INTO TaskType (Id, Version, Timestamp, IsRemoved, Name, IsDefault, OrderIndex) VALUES
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4C01'), 1, '2000-01-01', 0, 'General', 1, 0);
INSERT IGNORE INTO NoteType (Id, Version, Timestamp, IsRemoved, Name, IsDefault, OrderIndex, Color) VALUES
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F4D01'), 1, '2000-01-01', 0, 'General', 1, 0, NULL);

-- A deleted note's id waits in NoteIndexHistory until the indexer removes its document (index helper's Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS NoteIndexDelete AFTER DELETE ON Note FOR EACH ROW
    INSERT IGNORE INTO NoteIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

CREATE TABLE IF NOT EXISTS TaskMeta (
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

-- A deleted task's id waits in TaskIndexHistory until the indexer removes its document (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS TaskIndexDelete AFTER DELETE ON Task FOR EACH ROW
    INSERT IGNORE INTO TaskIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);
