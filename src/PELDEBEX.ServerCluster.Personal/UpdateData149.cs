/*
 * Migrates an existing consultation database in one pass: it copies rows from older link tables
 * into newer per-target tables, rewrites pipeline stages and types as pipeline statuses and
 * pipelines, assigns OrderIndex values, and rebuilds two indexes. Run calls the private steps in a
 * fixed sequence on one Access. Each step that reads rows with ADOReader first buffers them into a
 * small private row class, then issues its writes. Other steps query with Query and read results
 * back through DataBroker.LoadList. Several steps copy a row under the same Id, then set IsRemoved
 * = 1 in a second statement when the source row was flagged removed.
 */
namespace PELDEBEX.ServerCluster.Personal {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using PELDEBEX.ServerCluster.Database;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Run is the only public member; all migration work goes through it.
    /// </summary>
    public class UpdateData149 : IUpdateData {
        /// <summary>
        /// Steps run strictly in this order on the shared access, and an exception from any step
        /// leaves the later steps unrun. UpdatePipelines runs before MigratePipelineTypes, so it
        /// only sees pipelines that already exist. UpdateIndexes runs after the ordering and
        /// pipeline steps, so the recreated indexes are built over the migrated rows.
        /// </summary>
        public void Run(Database.Access access) {
            UpdateOpportunityAttachmentDetail(access);
            GenerateConsultationIndexes(access);
            UpdateRoles(access);
            UpdatePipelines(access);
            UpdatePresentations(access);
            UpdateOpportunityMember(access);
            UpdateLocationOrder(access);
            MigratePipelineTypes(access);
            UpdateLocationShare(access);
            UpdateMemberships(access);
            UpdateReminders(access);
            UpdateIndexes(access);
            CreatePermissions(access);
        }

        /// <summary>
        /// Makes ten stored-procedure calls, one after another, each passing one coded permission
        /// string and one numeric value. Nothing is parameterised because every value is a literal
        /// in the SQL text.
        /// </summary>
        private void CreatePermissions(Access e) {
            // The coded strings and numbers are passed through unchanged; add or change a pair by
            // editing the literal SQL for that call.
            var query = @"EXEC PermissionMigrationProcedure @codedPermission = '32.32.0.0.0.0', @newPermission = 0120";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '64.32.0.0.0.0', @newPermission = 0124";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '128.32.0.0.0.0', @newPermission = 0128";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '256.32.0.0.0.0', @newPermission = 0132";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '512.32.0.0.0.0', @newPermission = 0136";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '1024.32.0.0.0.0', @newPermission = 0140";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '2048.32.0.0.0.0', @newPermission = 0144";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '4096.32.0.0.0.0', @newPermission = 0148";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '8192.32.0.0.0.0', @newPermission = 0152";
            e.ExecuteCommand(query);

            query = @"EXEC PermissionMigrationProcedure @codedPermission = '16384.32.0.0.0.0', @newPermission = 0156";
            e.ExecuteCommand(query);
        }

        /// <summary>
        /// Copies every ConsultationOpportunityAttachments row into
        /// ConsultationOpportunityAttachmentDetails, keeping the same Id, OpportunityId,
        /// AttachmentDetailId and Timestamp.
        /// </summary>
        private void UpdateOpportunityAttachmentDetail(Access e) {
            string x = "SELECT * FROM [ConsultationOpportunityAttachments]";
            e.Query(x);

            var attachments = new List<OpportunityAttachmentDetail>();
            // All rows go into a list and the reader is disposed before any insert runs, so no
            // command is issued while the reader is still open. A NULL in any cast column throws
            // InvalidCastException.
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var attachment = new OpportunityAttachmentDetail() {
                        Id = (Guid)reader["Id"],
                        OpportunityId = (Guid)reader["OpportunityId"],
                        AttachmentDetailId = (Guid)reader["AttachmentDetailId"],
                        IsRemoved = (bool)reader["IsRemoved"],
                        Timestamp = (DateTime)reader["Timestamp"],
                    };
                    attachments.Add(attachment);
                }
            }
            foreach (var attachment in attachments) {
                // Rows whose AttachmentDetailId is Guid.Empty are skipped and get no detail row.
                if (attachment.AttachmentDetailId != Guid.Empty) {
                    var query = "INSERT INTO [ConsultationOpportunityAttachmentDetails] ([Id], [OpportunityId], [AttachmentDetailId], [Timestamp]) VALUES(@id, @opportunityId, @attachmentDetailId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", attachment.Id);
                    command.Add("@opportunityId", attachment.OpportunityId);
                    command.Add("@attachmentDetailId", attachment.AttachmentDetailId);
                    command.Add("@timestamp", attachment.Timestamp);
                    e.ExecuteCommand(query, command);

                    // The insert does not carry IsRemoved, so removed source rows get a second
                    // UPDATE keyed on the same Id.
                    if (attachment.IsRemoved) {
                        query = "UPDATE [ConsultationOpportunityAttachmentDetails] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", attachment.Id);
                        e.ExecuteCommand(query, command);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each presentation a zero-based OrderIndex within its opportunity, following
        /// Timestamp order.
        /// </summary>
        private void UpdatePresentations(Access e) {
            // The ORDER BY groups rows by OpportunityId and sorts each group oldest first, which
            // the counting loop below depends on.
            string query = "SELECT [Id], [OpportunityId] FROM [ConsultationPresentations] ORDER BY [OpportunityId], [Timestamp]";
            e.Query(query);

            var presentations = new List<PresentationConfig>();
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var presentation = new PresentationConfig() {
                        Id = (Guid)reader["Id"],
                        OpportunityId = (Guid)reader["OpportunityId"],
                    };
                    presentations.Add(presentation);
                }
            }
            // index counts position within the current opportunity; previousRecordId holds the
            // OpportunityId of the row before. Example: rows (P1, o1), (P2, o1), (P3, o2) get
            // OrderIndex 0, 1, 0.
            var index = 0;
            var previousRecordId = Guid.Empty;
            foreach (var presentation in presentations) {
                // Because previousRecordId starts as Guid.Empty and the test excludes it, rows
                // whose OpportunityId is Guid.Empty each get index 0 rather than counting up.
                if (previousRecordId != Guid.Empty && previousRecordId == presentation.OpportunityId) {
                    index++;
                } else {
                    index = 0;
                }
                previousRecordId = presentation.OpportunityId;
                query = "UPDATE [ConsultationPresentations] SET [OrderIndex] = @orderIndex WHERE [Id] = @id";
                var command = new Parameters();
                command.Add("@orderIndex", index);
                command.Add("@id", presentation.Id);
                e.ExecuteCommand(query, command);
            }
        }

        /// <summary>
        /// Replaces two indexes with filtered versions that only cover rows where IsRemoved = 0.
        /// Each DROP must succeed before the matching CREATE can reuse the name.
        /// </summary>
        private void UpdateIndexes(Access e) {
            string query = "DROP INDEX [ConsultationPipelineStatuses].[IX_ConsultationPipelineStatuses_PipelineId]";
            e.ExecuteCommand(query);

            // The new status index keys on PipelineId and then OrderIndex, so statuses of one
            // pipeline are stored in their display order.
            query = "CREATE INDEX [IX_ConsultationPipelineStatuses_PipelineId] ON [ConsultationPipelineStatuses]([PipelineId] ASC, [OrderIndex] ASC) WHERE [IsRemoved] = 0";
            e.ExecuteCommand(query);

            query = "DROP INDEX [ConsultationLocations].[IX_ConsultationLocations_LocationId_AccountId]";
            e.ExecuteCommand(query);

            // Being UNIQUE and filtered, this index allows only one non-removed row per
            // LocationId. SQL Server refuses to create it if duplicates already exist, and that
            // stops the step.
            query = "CREATE UNIQUE INDEX [IX_ConsultationLocations_LocationId_AccountId] ON [ConsultationLocations]([LocationId] ASC) INCLUDE ([AccountId], [AccountPersonId], [ContactId]) WHERE [IsRemoved] = 0";
            e.ExecuteCommand(query);

            // Refreshes the optimizer statistics for ConsultationLocations after its index was
            // rebuilt and UpdateLocationOrder rewrote its OrderIndex values.
            query = "UPDATE STATISTICS [ConsultationLocations]";
            e.ExecuteCommand(query);
        }

        /// <summary>
        /// For each default pipeline, oldest first, that has no statuses, clears IsDefault on every
        /// other pipeline. Example: defaults A (with statuses) then B (none): A changes nothing,
        /// and B leaves itself as the only default.
        /// </summary>
        private void UpdatePipelines(Access e) {
            var query = "SELECT [Id] FROM [ConsultationPipelines] WHERE [IsDefault] = 1 ORDER BY [Timestamp]";
            e.Query(query);

            // The id list is loaded once, so the loop still visits ids whose IsDefault a previous
            // iteration cleared.
            var ids = DataBroker.LoadList<Guid>(e);
            foreach (var id in ids) {
                query = "SELECT COUNT(*) FROM [ConsultationPipelineStatuses] WHERE [PipelineId] = @id";
                var command = new Parameters();
                command.Add("@id", id);
                e.Query(query, command);

                // [0] takes the single COUNT(*) value returned for this pipeline.
                if (DataBroker.LoadList<int>(e)[0] == 0) {
                    query = "UPDATE [ConsultationPipelines] SET [IsDefault] = 0 WHERE [Id] <> @id";
                    command = new Parameters();
                    command.Add("@id", id);
                    e.ExecuteCommand(query, command);
                }
            }
        }

        /// <summary>
        /// Replaces NULL IncludedHours with 0 and leaves existing values unchanged.
        /// </summary>
        private void UpdateRoles(Access e) {
            var query = "UPDATE [ConsultationRoles] SET [IncludedHours] = 0 WHERE [IncludedHours] IS NULL";
            e.ExecuteCommand(query);
        }

        /// <summary>
        /// Moves membership links whose LeftType is one of three opportunity-member kinds into
        /// ConsultationOpportunityMemberMeetings, oldest first. Rows with any other LeftType are
        /// read but not copied.
        /// </summary>
        private void UpdateMemberships(Access e) {
            var query = "SELECT * FROM [ConsultationMemberships] ORDER BY [Timestamp]";
            e.Query(query);

            var members = new List<Meeting>();
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var member = new Meeting() {
                        Id = (Guid)reader["Id"],
                        LeftId = (Guid)reader["LeftId"],
                        LeftType = (string)reader["LeftType"],
                        RightId = (Guid)reader["RightId"],
                        RightType = (string)reader["RightType"],
                        IsRemoved = (bool)reader["IsRemoved"],
                        Timestamp = (DateTime)reader["Timestamp"],
                    };
                    members.Add(member);
                }
            }

            // The three branches below run identical SQL and differ only in which LeftType they
            // match.
            foreach (var member in members) {
                if (StringUtils.EqualsInvariant(member.LeftType, "OpportunityMember")) {
                    query = "INSERT INTO [ConsultationOpportunityMemberMeetings] ([Id], [OpportunityMemberId], [MeetingId], [Timestamp]) VALUES(@id, @opportunityMemberId, @meetingId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", member.Id);
                    // RightId is written as the opportunity member and LeftId as the meeting.
                    // Swapping them changes which foreign key each Guid fills.
                    command.Add("@opportunityMemberId", member.RightId);
                    command.Add("@meetingId", member.LeftId);
                    // The "u" format writes the DateTime as yyyy-MM-dd HH:mm:ssZ without
                    // converting it to UTC first, so the stored value keeps the reader's clock
                    // value.
                    command.Add("@timestamp", member.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (member.IsRemoved) {
                        query = "UPDATE [ConsultationOpportunityMemberMeetings] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", member.Id);
                        e.ExecuteCommand(query, command);
                    }
                } else if (StringUtils.EqualsInvariant(member.LeftType, "OpportunityMemberAffections")) {
                    query = "INSERT INTO [ConsultationOpportunityMemberMeetings] ([Id], [OpportunityMemberId], [MeetingId], [Timestamp]) VALUES(@id, @opportunityMemberId, @meetingId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", member.Id);
                    command.Add("@opportunityMemberId", member.RightId);
                    command.Add("@meetingId", member.LeftId);
                    command.Add("@timestamp", member.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (member.IsRemoved) {
                        query = "UPDATE [ConsultationOpportunityMemberMeetings] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", member.Id);
                        e.ExecuteCommand(query, command);
                    }
                } else if (StringUtils.EqualsInvariant(member.LeftType, "OpportunityMemberTechnologies")) {
                    query = "INSERT INTO [ConsultationOpportunityMemberMeetings] ([Id], [OpportunityMemberId], [MeetingId], [Timestamp]) VALUES(@id, @opportunityMemberId, @meetingId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", member.Id);
                    command.Add("@opportunityMemberId", member.RightId);
                    command.Add("@meetingId", member.LeftId);
                    command.Add("@timestamp", member.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (member.IsRemoved) {
                        query = "UPDATE [ConsultationOpportunityMemberMeetings] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", member.Id);
                        e.ExecuteCommand(query, command);
                    }
                }
            }
        }

        /// <summary>
        /// Splits ConsultationLocationShares into four typed link tables chosen by SecondaryType,
        /// keeping each row's Id and Timestamp.
        /// </summary>
        private void UpdateLocationShare(Access e) {
            string query = "SELECT * FROM [ConsultationLocationShares]";
            e.Query(query);

            var shares = new List<LocationShare>();
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var share = new LocationShare() {
                        Id = (Guid)reader["Id"],
                        PrimaryId = (Guid)reader["PrimaryId"],
                        PrimaryType = (int)reader["PrimaryType"],
                        SecondaryId = (Guid)reader["SecondaryId"],
                        SecondaryType = (int)reader["SecondaryType"],
                        IsRemoved = (bool)reader["IsRemoved"],
                        Timestamp = (DateTime)reader["Timestamp"],
                    };
                    shares.Add(share);
                }
            }

            foreach (var share in shares) {
                // SecondaryType 0, 1, 2 and 3 route to accounts, account persons, contacts and
                // member profiles. Any other value is not copied.
                if (share.SecondaryType == 0) {
                    query = "INSERT INTO [ConsultationLocationShareAccounts] ([Id], [LocationShareId], [AccountId], [Timestamp]) VALUES(@id, @locationShareId, @accountId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", share.Id);
                    // In every branch PrimaryId becomes LocationShareId and SecondaryId becomes
                    // the branch's target id.
                    command.Add("@locationShareId", share.PrimaryId);
                    command.Add("@accountId", share.SecondaryId);
                    command.Add("@timestamp", share.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (share.IsRemoved) {
                        query = "UPDATE [ConsultationLocationShareAccounts] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", share.Id);
                        e.ExecuteCommand(query, command);
                    }
                } else if (share.SecondaryType == 1) {
                    query = "INSERT INTO [ConsultationLocationShareAccountPersons] ([Id], [LocationShareId], [AccountPersonId], [Timestamp]) VALUES(@id, @locationShareId, @accountPersonId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", share.Id);
                    command.Add("@locationShareId", share.PrimaryId);
                    command.Add("@accountPersonId", share.SecondaryId);
                    command.Add("@timestamp", share.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (share.IsRemoved) {
                        query = "UPDATE [ConsultationLocationShareAccountPersons] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", share.Id);
                        e.ExecuteCommand(query, command);
                    }
                } else if (share.SecondaryType == 2) {
                    query = "INSERT INTO [ConsultationLocationShareContacts] ([Id], [LocationShareId], [ContactId], [Timestamp]) VALUES(@id, @locationShareId, @contactId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", share.Id);
                    command.Add("@locationShareId", share.PrimaryId);
                    command.Add("@contactId", share.SecondaryId);
                    command.Add("@timestamp", share.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (share.IsRemoved) {
                        query = "UPDATE [ConsultationLocationShareContacts] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", share.Id);
                        e.ExecuteCommand(query, command);
                    }
                } else if (share.SecondaryType == 3) {
                    query = "INSERT INTO [ConsultationLocationShareMemberProfiles] ([Id], [LocationShareId], [MemberProfileId], [Timestamp]) VALUES(@id, @locationShareId, @memberProfileId, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", share.Id);
                    command.Add("@locationShareId", share.PrimaryId);
                    command.Add("@memberProfileId", share.SecondaryId);
                    command.Add("@timestamp", share.Timestamp.ToString("u"));
                    e.ExecuteCommand(query, command);

                    if (share.IsRemoved) {
                        query = "UPDATE [ConsultationLocationShareMemberProfiles] SET [IsRemoved] = 1 WHERE [Id] = @id";
                        command = new Parameters();
                        command.Add("@id", share.Id);
                        e.ExecuteCommand(query, command);
                    }
                }
            }
        }

        /// <summary>
        /// Converts ConsultationPipelineTypes rows into ConsultationPipelineStatuses (Type "Stage")
        /// and ConsultationPipelines (Type "Type"). It assigns dense order indexes, keeps at most
        /// one live default per kind and drops or retires removed rows.
        /// </summary>
        private void MigratePipelineTypes(Access e) {
            string query = "SELECT * FROM [ConsultationPipelineTypes] ORDER BY [OrderIndex], [Timestamp]";
            e.Query(query);

            var pipelineTypes = new List<PipelineType>();
            var unnamedStageIds = new List<Guid>();
            var unnamedTypeIds = new List<Guid>();
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    // Unnamed rows are not migrated; only their ids are kept, so references to
                    // them can be cleared after the main loop. Unnamed rows whose Type is neither
                    // value are ignored, and a NULL Type here throws on the cast.
                    if (reader["Name"] == DBNull.Value) {
                        if ((string)reader["Type"] == "Stage") {
                            unnamedStageIds.Add((Guid)reader["Id"]);
                        } else if ((string)reader["Type"] == "Type") {
                            unnamedTypeIds.Add((Guid)reader["Id"]);
                        }
                    } else {
                        var pipelineType = new PipelineType() {
                            Id = (Guid)reader["Id"],
                            Type = (string)reader["Type"],
                            Name = (string)reader["Name"],
                            IsDefault = (bool)reader["IsDefault"],
                            IsCompletedWon = (bool)reader["IsCompletedWon"],
                            IsCompletedLost = (bool)reader["IsCompletedLost"],
                            IsRemoved = (bool)reader["IsRemoved"],
                            OrderIndex = (int)reader["OrderIndex"],
                            Timestamp = (DateTime)reader["Timestamp"],
                        };
                        pipelineTypes.Add(pipelineType);
                    }
                }
            }

            // Every row inserted by this method gets this fixed timestamp string instead of its
            // source Timestamp.
            var timestamp = "2024-05-07 00:00:00Z";
            var stageIndex = 0;
            var typeIndex = 0;
            var hasDefaultStage = false;
            var hasDefaultType = false;
            // Rows are processed in OrderIndex then Timestamp order, which decides both the new
            // dense order and which default wins. Named rows with any other Type are skipped. The
            // string comparisons are ordinal and case-sensitive.
            foreach (var pipelineType in pipelineTypes) {
                if (pipelineType.Type == "Stage") {
                    // Once a live default stage has been seen, every later stage is inserted as
                    // non-default. Removed rows never set the flag, so a removed default does not
                    // block a later live one.
                    if (hasDefaultStage) {
                        pipelineType.IsDefault = false;
                    }
                    if (!pipelineType.IsRemoved) {
                        hasDefaultStage |= pipelineType.IsDefault;
                    }
                    // The row is inserted first, even if removed, because the checks below either
                    // delete it, mark it removed, or keep it live.
                    query = "INSERT INTO [ConsultationPipelineStatuses] ([Id], [Name], [IsDefault], [OrderIndex], [IsCompletedWon], [IsCompletedLost], [Timestamp]) VALUES(@id, @name, @isDefault, @orderIndex, @isCompletedWon, @isCompletedLost, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", pipelineType.Id);
                    command.Add("@name", pipelineType.Name);
                    command.Add("@isDefault", pipelineType.IsDefault);
                    command.Add("@orderIndex", stageIndex);
                    command.Add("@isCompletedWon", pipelineType.IsCompletedWon);
                    command.Add("@isCompletedLost", pipelineType.IsCompletedLost);
                    command.Add("@timestamp", timestamp);
                    e.ExecuteCommand(query, command);

                    // Example: stages S1 (default), S2 (removed, no activities), S3 insert at
                    // indexes 0, 1, 1. S2 is deleted without advancing stageIndex, so S3 reuses
                    // index 1.
                    if (pipelineType.IsRemoved) {
                        query = "SELECT COUNT(*) FROM [ConsultationActivities] WHERE [PipelineStatusId] = @id";
                        command = new Parameters();
                        command.Add("@id", pipelineType.Id);
                        e.Query(query, command);
                        // No activity references this removed stage, so its new row is deleted and
                        // continue skips the stageIndex increment.
                        if (DataBroker.LoadList<int>(e)[0] == 0) {
                            query = "DELETE FROM [ConsultationPipelineStatuses] WHERE [Id] = @id";
                            command = new Parameters();
                            command.Add("@id", pipelineType.Id);
                            e.ExecuteCommand(query, command);
                            continue;
                        }
                        // A removed stage that is still referenced and is default, won or lost
                        // stays as a removed row without taking an index. A referenced removed
                        // stage with none of these flags falls through and stays live at the next
                        // index.
                        if (pipelineType.IsDefault || pipelineType.IsCompletedWon || pipelineType.IsCompletedLost) {
                            query = "UPDATE [ConsultationPipelineStatuses] SET [IsRemoved] = 1 WHERE [Id] = @id";
                            command = new Parameters();
                            command.Add("@id", pipelineType.Id);
                            e.ExecuteCommand(query, command);
                            continue;
                        }
                    }
                    // Only rows that remain live reach this increment, so the live stages get
                    // consecutive indexes starting at 0.
                    stageIndex++;
                } else if (pipelineType.Type == "Type") {
                    // Same single-default rule as for stages, tracked separately by
                    // hasDefaultType.
                    if (hasDefaultType) {
                        pipelineType.IsDefault = false;
                    }
                    if (!pipelineType.IsRemoved) {
                        hasDefaultType |= pipelineType.IsDefault;
                    }
                    query = "INSERT INTO [ConsultationPipelines] ([Id], [Name], [IsDefault], [OrderIndex], [Timestamp]) VALUES(@id, @name, @isDefault, @orderIndex, @timestamp)";
                    var command = new Parameters();
                    command.Add("@id", pipelineType.Id);
                    command.Add("@name", pipelineType.Name);
                    command.Add("@isDefault", pipelineType.IsDefault);
                    command.Add("@orderIndex", typeIndex);
                    command.Add("@timestamp", timestamp);
                    e.ExecuteCommand(query, command);

                    // A removed pipeline with no status rows is deleted. A removed default
                    // pipeline that has statuses is kept but marked removed; otherwise it stays
                    // live and takes the next typeIndex.
                    if (pipelineType.IsRemoved) {
                        query = "SELECT COUNT(*) FROM [ConsultationPipelineStatuses] WHERE [PipelineId] = @id";
                        command = new Parameters();
                        command.Add("@id", pipelineType.Id);
                        e.Query(query, command);
                        if (DataBroker.LoadList<int>(e)[0] == 0) {
                            query = "DELETE FROM [ConsultationPipelines] WHERE [Id] = @id";
                            command = new Parameters();
                            command.Add("@id", pipelineType.Id);
                            e.ExecuteCommand(query, command);
                            continue;
                        }
                        if (pipelineType.IsDefault) {
                            query = "UPDATE [ConsultationPipelines] SET [IsRemoved] = 1 WHERE [Id] = @id";
                            command = new Parameters();
                            command.Add("@id", pipelineType.Id);
                            e.ExecuteCommand(query, command);
                            continue;
                        }
                    }
                    typeIndex++;
                }
            }

            // Statuses that pointed at an unnamed type are detached by setting PipelineId to NULL.
            foreach (var id in unnamedTypeIds) {
                query = "UPDATE [ConsultationPipelineStatuses] SET [PipelineId] = NULL WHERE [PipelineId] = @pipelineId";
                var command = new Parameters();
                command.Add("@pipelineId", id);
                e.ExecuteCommand(query, command);
            }

            // Activities that pointed at an unnamed stage lose their PipelineStatusId.
            foreach (var id in unnamedStageIds) {
                query = "UPDATE [ConsultationActivities] SET [PipelineStatusId] = NULL WHERE [PipelineStatusId] = @pipelineStatusId";
                var command = new Parameters();
                command.Add("@pipelineStatusId", id);
                e.ExecuteCommand(query, command);
            }
        }

        /// <summary>
        /// Numbers every location 0, 1, 2 and so on by Timestamp across the whole table, including
        /// removed rows. Example: three locations created in order L1, L2, L3 get 0, 1, 2.
        /// </summary>
        private void UpdateLocationOrder(Access e) {
            string query = "SELECT [Id] FROM [ConsultationLocations] ORDER BY [Timestamp]";
            e.Query(query);

            var ids = DataBroker.LoadList<Guid>(e);
            int index = 0;
            // One UPDATE runs per row, and the counter advances after each write, so the oldest
            // row gets 0.
            foreach (var id in ids) {
                query = "UPDATE [ConsultationLocations] SET [OrderIndex] = @orderIndex WHERE [Id] = @id";
                var command = new Parameters();
                command.Add("@orderIndex", index);
                command.Add("@id", id);
                e.ExecuteCommand(query, command);
                index++;
            }
        }

        /// <summary>
        /// Rewrites each reminder's ReminderType, TimeBeforeStart, CalendarId and Timestamp from
        /// the values just read. It then retires reminders that are removed or already notified.
        /// </summary>
        private void UpdateReminders(Access e) {
            var query = "SELECT [Id], [ReminderType], [TimeBeforeStart], [Notified], [Type], [CalendarId], [IsRemoved], [Timestamp] FROM [ConsultationReminders]";
            e.Query(query);

            var reminders = new List<Reminder>();
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var reminder = new Reminder() {
                        Id = (Guid)reader["Id"],
                        ReminderType = (string)reader["ReminderType"],
                        TimeBeforeStart = (int)reader["TimeBeforeStart"],
                        Notified = (bool)reader["Notified"],
                        Type = (int)reader["Type"],
                        CalendarId = (Guid)reader["CalendarId"],
                        IsRemoved = (bool)reader["IsRemoved"],
                        Timestamp = (DateTime)reader["Timestamp"],
                    };

                    reminders.Add(reminder);
                }
            }

            foreach (var reminder in reminders) {
                // The Timestamp is written back as a "u"-formatted string, while the other three
                // values go back as read.
                query = "UPDATE [ConsultationReminders] SET [ReminderType] = @reminderType, [TimeBeforeStart] = @timeBeforeStart, [CalendarId] = @calendarId, [Timestamp] = @timestamp WHERE [Id] = @id";
                var command = new Parameters();
                command.Add("@id", reminder.Id);
                command.Add("@calendarId", reminder.CalendarId);
                command.Add("@timeBeforeStart", reminder.TimeBeforeStart);
                command.Add("@reminderType", reminder.ReminderType);
                command.Add("@timestamp", reminder.Timestamp.ToString("u"));
                e.ExecuteCommand(query, command);

                // Notified reminders are marked removed as well, so after this step IsRemoved = 1
                // also covers reminders that have already fired.
                if (reminder.IsRemoved || reminder.Notified) {
                    query = "UPDATE [ConsultationReminders] SET [IsRemoved] = 1 WHERE [Id] = @id";
                    command = new Parameters();
                    command.Add("@id", reminder.Id);
                    e.ExecuteCommand(query, command);
                }
            }
        }

        /// <summary>
        /// Same per-opportunity zero-based numbering as UpdatePresentations, applied to
        /// ConsultationOpportunityMembers ordered by OpportunityId then Timestamp.
        /// </summary>
        private void UpdateOpportunityMember(Access e) {
            string query = "SELECT [Id], [OpportunityId] FROM [ConsultationOpportunityMembers] ORDER BY [OpportunityId], [Timestamp]";
            e.Query(query);

            var members = new List<OpportunityMember>();
            Guid previousRecordId = Guid.Empty;
            int index = 0;
            using (var reader = e.Connection.ADOReader) {
                while (reader.Read()) {
                    var member = new OpportunityMember() {
                        Id = (Guid)reader["Id"],
                        OpportunityId = (Guid)reader["OpportunityId"],
                    };
                    members.Add(member);
                }
            }
            foreach (var member in members) {
                // Resets to 0 on the first row, whenever OpportunityId changes, and on every row
                // whose OpportunityId is Guid.Empty. Otherwise the index counts up within the
                // opportunity.
                if (previousRecordId == Guid.Empty || previousRecordId != member.OpportunityId) {
                    index = 0;
                } else {
                    index++;
                }
                previousRecordId = member.OpportunityId;
                query = "UPDATE [ConsultationOpportunityMembers] SET [OrderIndex] = @orderIndex WHERE [Id] = @opportunityMemberId";
                var command = new Parameters();
                command.Add("@orderIndex", index);
                command.Add("@opportunityMemberId", member.Id);
                e.ExecuteCommand(query, command);
            }
        }

        /// <summary>
        /// Renumbers OrderIndex in six opportunity-scoped tables with ROW_NUMBER, limited to
        /// opportunities that have at least one member row.
        /// </summary>
        private void GenerateConsultationIndexes(Access e) {
            string query = "SELECT DISTINCT [OpportunityId] FROM [ConsultationOpportunityMembers]";
            e.Query(query);

            var opportunityIds = DataBroker.LoadList<Guid>(e);
            // With no member rows the IN list would be empty and the SQL invalid, so the step
            // returns early.
            if (opportunityIds.Count == 0) {
                return;
            }

            var ids = new StringBuilder();
            // Builds a quoted, comma-separated list of Guid literals. Example: ids A and B give
            // 'A','B' after the trailing comma is removed below.
            foreach (var id in opportunityIds) {
                ids.Append(string.Format("'{0}',", id));
            }
            // Drops the comma left after the last id.
            if (ids.Length > 0) {
                ids.Remove(ids.Length - 1, 1);
            }

            // ROW_NUMBER restarts at 1 for each OpportunityId in Timestamp order, and subtracting
            // 1 makes the result zero-based. Rows with IsRemoved = 1 are not in the subquery and
            // keep their old OrderIndex.
            query = string.Format("UPDATE [ConsultationOpportunityMembers] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationOpportunityMembers] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationOpportunityMembers].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);

            query = string.Format("UPDATE [ConsultationOpportunityAttachments] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationOpportunityAttachments] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationOpportunityAttachments].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);

            query = string.Format("UPDATE [ConsultationOpportunityAttachmentDetails] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationOpportunityAttachmentDetails] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationOpportunityAttachmentDetails].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);

            query = string.Format("UPDATE [ConsultationPresentations] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationPresentations] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationPresentations].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);

            query = string.Format("UPDATE [ConsultationActivities] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationActivities] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationActivities].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);

            query = string.Format("UPDATE [ConsultationOpportunityLocations] SET [OrderIndex] = [Results].[RowNum] - 1 FROM (SELECT [Id], ROW_NUMBER() OVER(PARTITION BY [OpportunityId] ORDER BY [Timestamp]) AS [RowNum] FROM [ConsultationOpportunityLocations] WHERE [OpportunityId] IN ({0}) AND [IsRemoved] = 0) AS [Results] WHERE [ConsultationOpportunityLocations].[Id] = [Results].[Id]", ids);
            e.ExecuteCommand(query);
        }

        /// <summary>
        /// Holds one ConsultationReminders row as read by UpdateReminders.
        /// </summary>
        private class Reminder {
            public Guid Id { get; set; }
            public string ReminderType { get; set; }
            public int TimeBeforeStart { get; set; }
            public bool Notified { get; set; }
            public int Type { get; set; }
            public Guid CalendarId { get; set; }
            public bool IsRemoved { get; set; }
            public DateTime Timestamp { get; set; }
        }

        /// <summary>
        /// Holds one ConsultationMemberships row. LeftType decides in UpdateMemberships whether the
        /// row is copied.
        /// </summary>
        private class Meeting {
            public Guid Id { get; set; }
            public string LeftType { get; set; }
            public Guid LeftId { get; set; }
            public string RightType { get; set; }
            public Guid RightId { get; set; }
            public bool IsRemoved { get; set; }
            public DateTime Timestamp { get; set; }
        }

        /// <summary>
        /// Holds one ConsultationLocationShares row. SecondaryType picks the target table in
        /// UpdateLocationShare.
        /// </summary>
        private class LocationShare {
            public Guid Id { get; set; }
            public Guid PrimaryId { get; set; }
            public int PrimaryType { get; set; }
            public Guid SecondaryId { get; set; }
            public int SecondaryType { get; set; }
            public bool IsRemoved { get; set; }
            public DateTime Timestamp { get; set; }
        }

        /// <summary>
        /// Holds one named ConsultationPipelineTypes row. IsDefault is settable because
        /// MigratePipelineTypes clears it on later defaults before inserting.
        /// </summary>
        private class PipelineType {
            public Guid Id { get; set; }
            public string Type { get; set; }
            public string Name { get; set; }
            public bool IsDefault { get; set; }
            public bool IsCompletedWon { get; set; }
            public bool IsCompletedLost { get; set; }
            public int OrderIndex { get; set; }
            public bool IsRemoved { get; set; }
            public DateTime Timestamp { get; set; }
        }

        /// <summary>
        /// Carries only the columns UpdatePresentations needs to number presentations per
        /// opportunity.
        /// </summary>
        private class PresentationConfig {
            public Guid Id { get; set; }
            public Guid OpportunityId { get; set; }
        }

        private class OpportunityMember {
            public Guid Id { get; set; }
            public Guid OpportunityId { get; set; }
        }

        /// <summary>
        /// Holds one ConsultationOpportunityAttachments row for copying into the detail table.
        /// </summary>
        private class OpportunityAttachmentDetail {
            public Guid Id { get; set; }
            public Guid OpportunityId { get; set; }
            public Guid AttachmentDetailId { get; set; }
            public bool IsRemoved { get; set; }
            public DateTime Timestamp { get; set; }
        }
    }
}
