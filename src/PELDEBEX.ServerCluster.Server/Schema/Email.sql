-- The e-mails' message files, as Mappings/Email.hbm.xml maps them (the e-mails stand in Opportunities.sql).

CREATE TABLE IF NOT EXISTS EmailBinaryFile (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    DepotId BINARY(16),
    Path VARCHAR(255),
    Filename VARCHAR(255),
    Extension VARCHAR(255),
    Size BIGINT,
    Checksum BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;
