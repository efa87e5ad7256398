-- The deleted items whose index documents the indexer still has to remove (IndexStatus 2 = Delete), written by
-- the triggers below (the note's and the task's triggers stand in Schema/Tasks.sql, the ticket's, the phone call's and the waybill's in Schema/Tickets.sql,
-- the SMS's in Schema/Sms.sql, the invoice's in Schema/Invoices.sql, the opportunity's in Schema/Opportunities.sql, after their tables).
CREATE TABLE IF NOT EXISTS GatheringIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS RosterIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS RosterMemberIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS NoteIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TaskIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS TicketIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS SMSMainIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PhoneIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS WaybillIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS OpportunityIndexHistory (
    Id BINARY(16) not null,
    IndexStatus INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TRIGGER IF NOT EXISTS GatheringIndexDelete AFTER DELETE ON Gathering FOR EACH ROW
    INSERT IGNORE INTO GatheringIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

CREATE TRIGGER IF NOT EXISTS RosterIndexDelete AFTER DELETE ON Roster FOR EACH ROW
    INSERT IGNORE INTO RosterIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);

CREATE TRIGGER IF NOT EXISTS RosterMemberIndexDelete AFTER DELETE ON RosterMember FOR EACH ROW
    INSERT IGNORE INTO RosterMemberIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);
