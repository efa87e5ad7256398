-- The server calendar as Mappings/Calendar.hbm.xml maps it (the table Calendar is also the Outlook sync's appointments),
-- and the calendar categories that the calendar's labels and the Outlook sync look up by name. The columns that the
-- Module's Calendar (Mappings/OutlookSync.hbm.xml) does not write default to zero.

CREATE TABLE IF NOT EXISTS Calendar (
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
    Location VARCHAR(255),
    StartTime DATETIME,
    EndTime DATETIME,
    AllDay TINYINT(1),
    UID VARCHAR(255),
    OutlookUID VARCHAR(255),
    IsPELDEBEXMeeting TINYINT(1) not null default 0,
    IsPrivate TINYINT(1) not null default 0,
    VisualStatusId INTEGER not null default 0,
    VisualLabelId BINARY(16) not null default X'00000000000000000000000000000000',
    CalendarType INTEGER not null default 0,
    MeetingStatus INTEGER not null default 0,
    Organizer VARCHAR(255),
    OrganizerName VARCHAR(255),
    RecurrenceType INTEGER,
    RecurrenceId BINARY(16),
    OriginalDate DATETIME,
    BodyBinaryFileId BINARY(16) not null default X'00000000000000000000000000000000',
    IndexStatus INTEGER not null default 0,
    primary key (Id)
) ENGINE=InnoDB;
CREATE TABLE IF NOT EXISTS CalendarParticipant (
    CalendarId BINARY(16) not null,
    OrderIndex INTEGER not null,
    Email VARCHAR(255),
    Name VARCHAR(255),
    Status INTEGER,
    primary key (CalendarId, OrderIndex)
) ENGINE=InnoDB;
CREATE TABLE IF NOT EXISTS CalendarReminder (
    CalendarId BINARY(16) not null,
    ReminderType INTEGER,
    TimeBeforeStart INTEGER
) ENGINE=InnoDB;
CREATE TABLE IF NOT EXISTS CalendarRecurrence (
    Id BINARY(16) not null,
    RecurrenceFrequency INTEGER,
    Periodicity INTEGER,
    DayOfWeek INTEGER,
    WeekOfMonth INTEGER,
    DayOfMonth INTEGER,
    MonthOfYear INTEGER,
    RecurrenceRange INTEGER,
    OccurrenceCount INTEGER,
    AllDay TINYINT(1),
    StartTime DATETIME,
    EndTime DATETIME,
    TimeZoneInfoId VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;
CREATE TABLE IF NOT EXISTS CalendarCategory (
    Id BINARY(16) not null,
    Name VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;
INSERT IGNORE INTO CalendarCategory (Id, Name) VALUES
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F5C01'), 'Business'),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F5C02'), 'Important'),
    (UNHEX('5A1F0C2E7B3D4E6F8A9B0C1D2E3F5C03'), 'Personal');
