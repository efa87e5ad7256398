-- The DrataLor API's projects: their statuses and priorities as the project properties (ProjectProperty, Type as
-- ProjectPropertyType: 1 priority, 2 status) that the raw database access reads.
CREATE OR REPLACE VIEW ProjectProperty AS
    SELECT Id, Version, Timestamp, IsRemoved, 2 AS Type, Name, IconIndex, Complete FROM ProjectStatus
    UNION ALL SELECT Id, Version, Timestamp, IsRemoved, 1 AS Type, Name, IconIndex, Complete FROM ProjectPriority;
