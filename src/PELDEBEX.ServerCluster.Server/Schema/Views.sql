-- Views over the tables of the other files (this file sorts after them, so they exist on a fresh database).

-- The stored files (BinaryFile, Schema/Tickets.sql) under the names that the DrataLor project controller's download
-- query reads, joined to document_file_version (Schema/Documents.sql).
CREATE OR REPLACE VIEW binary_file AS SELECT Id AS id, ObjectPath AS path FROM BinaryFile;
