-- The document/folder layer (src/PELDEBEX.ServerCluster.Module/Documents.cs): entities' folder trees, the folder each
-- document (table Document, Schema/Opportunities.sql) is filed in, and documents' file versions; folders and documents
-- are related to their entity in ItemRelation (Schema/Relations.sql).

CREATE TABLE IF NOT EXISTS Folder (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    Name VARCHAR(255),
    OwnerId BINARY(16),
    ParentId BINARY(16),
    primary key (Id)
) ENGINE=InnoDB;

-- The folder each document is filed in, and the document's search-index flag (DBIndexUpdateMethod).
CREATE TABLE IF NOT EXISTS DocumentFolderBridge (
    DocumentId BINARY(16) not null,
    FolderId BINARY(16),
    IndexUpdate INTEGER,
    primary key (DocumentId)
) ENGINE=InnoDB;

-- A version is the file it stores, so the version's id is its binary file's id.
CREATE TABLE IF NOT EXISTS document_file_version (
    Id BINARY(16) not null,
    Version INTEGER not null,
    Timestamp DATETIME,
    IsRemoved TINYINT(1),
    binary_file_id BINARY(16),
    document_id BINARY(16),
    name VARCHAR(255),
    version_label VARCHAR(255),
    comment_id BINARY(16),
    check_in_user_id BINARY(16),
    created_on DATETIME,
    primary key (Id)
) ENGINE=InnoDB;

