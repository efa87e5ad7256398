-- Invoices and estimates, their items, taxes, payments, property lists, numbers and links; currencies and taxes.

CREATE TABLE IF NOT EXISTS Invoice (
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
    Discriminator VARCHAR(255),
    InvoiceNumber VARCHAR(255),
    PurchaseOrderNumber VARCHAR(255),
    Prefix VARCHAR(255),
    FirstName VARCHAR(255),
    MiddleName VARCHAR(255),
    LastName VARCHAR(255),
    CompanyName VARCHAR(255),
    Date DATETIME,
    DueDate DATETIME,
    SubTotal DECIMAL(19,5),
    Tax DECIMAL(19,5),
    Shipping DECIMAL(19,5),
    Total DECIMAL(19,5),
    Balance DECIMAL(19,5),
    PreviousBalance DECIMAL(19,5),
    EmailAddress VARCHAR(255),
    Website VARCHAR(255),
    DeliveryStartTime DATETIME,
    DeliveryEndTime DATETIME,
    IndexStatus INTEGER,
    ExchangeRate DECIMAL(19,5),
    Comment TEXT,
    Memo TEXT,
    TermId BINARY(16),
    StatusId BINARY(16),
    CurrencyId BINARY(16),
    DisplayCurrencyId BINARY(16),
    DiscountName VARCHAR(255),
    DiscountType INTEGER,
    DiscountValue DECIMAL(19,5),
    BillingStreet1 VARCHAR(255),
    BillingStreet2 VARCHAR(255),
    BillingStreet3 VARCHAR(255),
    BillingStreet4 VARCHAR(255),
    BillingCity VARCHAR(255),
    BillingRegion VARCHAR(255),
    BillingCountry VARCHAR(255),
    BillingZip VARCHAR(255),
    ShippingStreet1 VARCHAR(255),
    ShippingStreet2 VARCHAR(255),
    ShippingStreet3 VARCHAR(255),
    ShippingStreet4 VARCHAR(255),
    ShippingCity VARCHAR(255),
    ShippingRegion VARCHAR(255),
    ShippingCountry VARCHAR(255),
    ShippingZip VARCHAR(255),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceTax (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Rate DECIMAL(19,5),
    InvoiceId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceItem (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Description TEXT,
    UnitPrice DECIMAL(19,5),
    Quantity DECIMAL(19,5),
    ImageId BINARY(16),
    InvoiceId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceItemTax (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Rate DECIMAL(19,5),
    InvoiceItemId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoicePayment (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Date DATETIME,
    Amount DECIMAL(19,5),
    Description VARCHAR(255),
    PaymentMethodId BINARY(16),
    InvoiceId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceStatus (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IconIndex INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    Type INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceTemplate (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Layout MEDIUMTEXT,
    BinaryId BINARY(16),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceLayout (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Layout MEDIUMTEXT,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceProduct (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Description TEXT,
    UnitPrice DECIMAL(19,5),
    ImageId BINARY(16),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceDiscount (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Type INTEGER,
    Value DECIMAL(19,5),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoicePaymentMethod (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceTerm (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    DueDay INTEGER,
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceNumber (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Number INTEGER,
    Type INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceToContact (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    InvoiceId BINARY(16),
    ContactId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceToCompany (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    InvoiceId BINARY(16),
    CompanyId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceToCalendar (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    InvoiceId BINARY(16),
    CalendarId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceToDocument (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    InvoiceId BINARY(16),
    DocumentId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS InvoiceToEmail (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    InvoiceId BINARY(16),
    EmailId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Currency (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Country VARCHAR(255),
    CurrencyName VARCHAR(255),
    Code VARCHAR(255),
    Symbol VARCHAR(255),
    IsShow TINYINT(1),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Tax (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    Rate DECIMAL(19,5),
    IsDefault TINYINT(1),
    OrderIndex INTEGER,
    primary key (Id)
) ENGINE=InnoDB;

-- The statuses that InvoiceUtils.CalculateStatus hands out (InvoiceConstants), as Guid.ToByteArray() bytes.
INSERT IGNORE INTO InvoiceStatus (Id, Version, IsRemoved, Name, IconIndex, IsDefault, OrderIndex, Type) VALUES
    (X'5F8600A177C033438CF20B74FC8DBACF', 1, 0, 'Unpaid', 0, 1, 0, 1),
    (X'B2225F17BE3CFE418662A7BFBCF68751', 1, 0, 'Partially paid', 1, 0, 1, 1),
    (X'051F14F6D7FFE14E9E17D98E492D339D', 1, 0, 'Paid', 2, 0, 2, 1),
    (X'18B6E7A756B98E4397B113CFA097F256', 1, 0, 'Overdue', 3, 0, 3, 1),
    (X'2A9FD5173A727B499DC0ED416368DC60', 1, 0, 'Estimate not overdue', 4, 1, 4, 2),
    (X'A5DE4453DFA4884E8D7962B913202F67', 1, 0, 'Estimate overdue', 5, 0, 5, 2);

-- A deleted invoice's id waits in InvoiceIndexHistory until the indexer removes its document (Schema/Index.sql).
CREATE TRIGGER IF NOT EXISTS InvoiceIndexDelete AFTER DELETE ON Invoice FOR EACH ROW
    INSERT IGNORE INTO InvoiceIndexHistory (Id, IndexStatus) VALUES (OLD.Id, 2);
