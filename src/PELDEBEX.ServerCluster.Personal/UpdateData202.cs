/*
 * Runs a one-off data migration through Run. It clears a temporary directory, copies unmapped
 * email-address and calendar-participant rows into two mapping tables, rewrites filter text in
 * owner message templates, and finally deletes headers of two named templates together with their
 * owners. Each step first reads every source row through access.Query and the connection's ADO
 * reader into an in-memory list, disposes the reader, and only then issues writes on the same
 * access. The private mapping classes supply fixed defaults for every target column the source
 * rows lack. Inserts and deletes each commit in their own ReadCommitted transaction, so a failure
 * partway leaves earlier rows committed.
 */
using PELDEBEX.ServerCluster.Database;
using System;
using System.Collections.Generic;
using System.Data;
using Database = PELDEBEX.ServerCluster.Database;
using SystemRs = System.Data;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using DbIsolationLevel = PELDEBEX.ServerCluster.Database.IsolationLevel;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData202 : IUpdateData
    {
        /// <summary>
        /// Steps run strictly in sequence, and an exception in any step stops the rest. The owner
        /// delete must come before the header delete: its subquery selects the header ids, so
        /// deleting headers first would leave it matching nothing.
        /// </summary>
        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            // This runs before any database work, so the directory is cleared even when a later
            // step throws.
            Disk.DeleteAllFiles("./server/personal/files/data/temporary/axis_conversions/", true);
            MigrateEmailAddressMappings(access);
            MigrateAppointmentMappings(access);
            UpdateOwnerMessageTemplates(access);
            // Both deletes select headers by the same two template names. Owners go first, while
            // their headers still exist for the IN subquery to find.
            ExecuteDelete(access, @"DELETE FROM Personal.Owner WHERE HeaderID IN (SELECT Id FROM Personal.Header WHERE HeaderTemplateID IN (SELECT HeaderTemplateID FROM dbo.HeaderTemplate WHERE Name IN(N'IDP Axbuchungen (C)', N'IDP Pot. Axbuchungen (L)')))");
            ExecuteDelete(access, @"DELETE FROM Personal.Header WHERE HeaderTemplateID IN (SELECT HeaderTemplateID FROM dbo.HeaderTemplate WHERE Name IN(N'IDP Axbuchungen (C)', N'IDP Pot. Axbuchungen (L)'))");
        }

        /// <summary>
        /// Turns each Personal.UnmappedEmailAddress row with a valid address into one
        /// Personal.AxisMapping row. Rows whose address fails RegEx.IsValidEmailAddress are dropped
        /// without any trace. An empty source table inserts nothing.
        /// </summary>
        private void MigrateEmailAddressMappings(PELDEBEX.ServerCluster.Database.Access access)
        {
            string query = @"SELECT * FROM Personal.UnmappedEmailAddress";
            access.Query(query);
            IList<EmailAddressMapping> mappings = new List<EmailAddressMapping>();
            // The whole result set is buffered into mappings and the reader is disposed before the
            // first insert, so no insert runs while the reader is still open.
            using (SystemRs.IDataReader reader =
access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    string emailAddress = (string)reader["EmailAddress"];
                    if (RegEx.IsValidEmailAddress(emailAddress))
                    {
                        // These are direct casts, so a DBNull in any of these columns throws
                        // InvalidCastException and aborts the migration before any insert. Only Id
                        // is kept from the source row. RealID and every column not set here come
                        // from EmailAddressMapping's fixed defaults.
                        EmailAddressMapping mapping = new EmailAddressMapping { Id = (System .Guid)reader["ID"], LastSyncJalneLixTimestamp = (DateTime)reader["LastSyncJalneLixTimestamp"], LastSyncExternalTimestamp = (DateTime)reader["LastSyncExternalTimestamp"], JalneLixHeaderId = (Guid)reader["JalneLixHeaderID"], ExternalHeaderId = (string)reader["ExternalHeaderID"], UserName = emailAddress, Timestamp = (DateTime)reader["addedTimestamp"] };
                        mappings.Add(mapping);
                    }
                }
            }

            string insertCommand = @"
INSERT INTO [Personal].[AxisMapping] ( [ID], [RealID], [LastCircleEntityState], [IsStable], [IsPaired], [IsSynced], [LastSyncJalneLixTimestamp], [LastSyncJalneLixIsRemoved], [LastSyncExternalTimestamp], [LastSyncExternalIsRemoved], [JalneLixHeaderID], [JalneLixHeaderTimestamp], [JalneLixHeaderIsRemoved], [JalneLixHeaderEmailAddresses], [ExternalHeaderID], [ExternalHeaderTimestamp], [ExternalHeaderIsRemoved], [ExternalHeaderEmailAddresses], [UserName], [Version], [Timestamp] )
VALUES ( @ID, @RealID, @LastCircleEntityState, @IsStable, @IsPaired, @IsSynced, @LastSyncJalneLixTimestamp, @LastSyncJalneLixIsRemoved, @LastSyncExternalTimestamp, @LastSyncExternalIsRemoved, @JalneLixHeaderID, @JalneLixHeaderTimestamp, @JalneLixHeaderIsRemoved, @JalneLixHeaderEmailAddresses, @ExternalHeaderID, @ExternalHeaderTimestamp, @ExternalHeaderIsRemoved, @ExternalHeaderEmailAddresses, @UserName, @Version, @Timestamp );
";

            foreach (EmailAddressMapping mapping in mappings)
            {
                Parameters parameters = new Parameters();
                parameters.Add("ID", mapping.Id);
                parameters.Add("RealID", mapping.RealId);
                parameters.Add("LastCircleEntityState", mapping.LastCircleEntityState);
                parameters.Add("IsStable", mapping.IsStable);
                parameters.Add("IsPaired", mapping.IsPaired);
                parameters.Add("IsSynced", mapping.IsSynced);
                parameters.Add("LastSyncJalneLixTimestamp", mapping.LastSyncJalneLixTimestamp);
                parameters.Add("LastSyncJalneLixIsRemoved", mapping.LastSyncJalneLixIsRemoved);
                parameters.Add("LastSyncExternalTimestamp", mapping.LastSyncExternalTimestamp);
                parameters.Add("LastSyncExternalIsRemoved", mapping.LastSyncExternalIsRemoved);
                parameters.Add("JalneLixHeaderID", mapping.JalneLixHeaderId);
                parameters.Add("JalneLixHeaderTimestamp", mapping.JalneLixHeaderTimestamp);
                parameters.Add("JalneLixHeaderIsRemoved", mapping.JalneLixHeaderIsRemoved);
                parameters.Add("JalneLixHeaderEmailAddresses", mapping.JalneLixHeaderEmailAddresses);
                parameters.Add("ExternalHeaderID", mapping.ExternalHeaderId);
                parameters.Add("ExternalHeaderTimestamp", mapping.ExternalHeaderTimestamp);
                parameters.Add("ExternalHeaderIsRemoved", mapping.ExternalHeaderIsRemoved);
                parameters.Add("ExternalHeaderEmailAddresses", mapping.ExternalHeaderEmailAddresses);
                parameters.Add("UserName", mapping.UserName);
                parameters.Add("Version", mapping.Version);
                parameters.Add("Timestamp", mapping.Timestamp);

                // Each row gets its own transaction. If row n fails, rows 1 to n-1 stay committed.
                access.BeginTransaction(DbIsolationLevel.ReadCommitted);
                access.ExecuteCommand(insertCommand, parameters);
                access.CommitTransaction();
            }
        }

        /// <summary>
        /// Turns each Personal.UnmappedCalendarParticipant row into a Personal.AppointmentMapping
        /// row. A row is kept only if its address is valid and LastSyncExternalTimestamp is not
        /// null, and at most one row is kept per (ExternalCalendarID, ExternalHeaderID) pair. The
        /// first qualifying row in reader order wins.
        /// </summary>
        private void MigrateAppointmentMappings(PELDEBEX.ServerCluster.Database.Access access)
        {
            string query = @"SELECT * FROM Personal.UnmappedCalendarParticipant";
            access.Query(query);
            IList<AppointmentMapping> mappings = new List<AppointmentMapping>();
            // Deduplication relies on AppointmentMappingKey's value equality and hash code, not on
            // reference identity.
            ISet<AppointmentMappingKey> keys = new HashSet<AppointmentMappingKey>();
            using (SystemRs.IDataReader reader =
access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    string emailAddress = (string)reader["EmailAddress"];
                    // This column may be null, unlike the other DateTime columns read below. A
                    // null turns into a skipped row instead of a cast failure.
                    DateTime? lastSyncExternalTimestamp = reader["LastSyncExternalTimestamp"] == DBNull.Value ? (DateTime?)null : (DateTime)reader["LastSyncExternalTimestamp"];
                    if (RegEx.IsValidEmailAddress(emailAddress) && lastSyncExternalTimestamp.HasValue)
                    {
                        AppointmentMappingKey key = new AppointmentMappingKey { CalendarId = (string)reader["ExternalCalendarID"], Id = (string)reader["ExternalHeaderID"] };
                        // HashSet.Add returns false for a pair already seen. For example, two
                        // participants with calendar "A" and header "1" but different addresses
                        // yield only the first participant's mapping.
                        if (keys.Add(key))
                        {
                            // JalneLixHeaderId comes from the JalneLixAppointmentID column, not
                            // from a header column.
                            AppointmentMapping mapping = new AppointmentMapping { Id = (System .Guid)reader["ID"], LastSyncJalneLixTimestamp = (DateTime)reader["LastSyncJalneLixTimestamp"], 
                                LastSyncExternalTimestamp = lastSyncExternalTimestamp.Value,
                                JalneLixHeaderId = (Guid)reader["JalneLixAppointmentID"], ExternalHeaderId = (string)reader["ExternalHeaderID"], UserName = emailAddress, 
                                Timestamp = (DateTime)reader["addedTimestamp"] };
                            // This overwrites the plain ExternalHeaderID assigned in the
                            // initializer. The stored value becomes the key serialized by
                            // JsonUtils, so it carries both the calendar id and the header id.
                            mapping.ExternalHeaderId = JsonUtils.ToJson<AppointmentMappingKey>(key);
                            mappings.Add(mapping);
                        }
                    }
                }
            }

            string insertCommand = @"INSERT INTO [Personal].[AppointmentMapping] ( [ID], [RealID], [LastCircleEntityState], [IsStable], [IsPaired], [IsSynced], [LastSyncJalneLixTimestamp], [LastSyncJalneLixIsRemoved], [LastSyncExternalTimestamp], [LastSyncExternalIsRemoved], [JalneLixHeaderID], [JalneLixHeaderTimestamp], [JalneLixHeaderIsRemoved], [JalneLixHeaderUId], [ExternalHeaderID], [ExternalHeaderTimestamp], [ExternalHeaderIsRemoved], [ExternalHeaderUId], [UserName], [Version], [Timestamp] )
VALUES ( @ID, @RealID, @LastCircleEntityState, @IsStable, @IsPaired, @IsSynced, @LastSyncJalneLixTimestamp, @LastSyncJalneLixIsRemoved, @LastSyncExternalTimestamp, @LastSyncExternalIsRemoved, @JalneLixHeaderID, @JalneLixHeaderTimestamp, @JalneLixHeaderIsRemoved, @JalneLixHeaderUId, @ExternalHeaderID, @ExternalHeaderTimestamp, @ExternalHeaderIsRemoved, @ExternalHeaderUId, @UserName, @Version, @Timestamp );
";

            foreach (AppointmentMapping mapping in mappings)
            {
                Parameters parameters = new Parameters();
                parameters.Add("ID", mapping.Id);
                parameters.Add("RealID", mapping.RealId);
                parameters.Add("LastCircleEntityState", mapping.LastCircleEntityState);
                parameters.Add("IsStable", mapping.IsStable);
                parameters.Add("IsPaired", mapping.IsPaired);
                parameters.Add("IsSynced", mapping.IsSynced);
                parameters.Add("LastSyncJalneLixTimestamp", mapping.LastSyncJalneLixTimestamp);
                parameters.Add("LastSyncJalneLixIsRemoved", mapping.LastSyncJalneLixIsRemoved);
                parameters.Add("LastSyncExternalTimestamp", mapping.LastSyncExternalTimestamp);
                parameters.Add("LastSyncExternalIsRemoved", mapping.LastSyncExternalIsRemoved);
                parameters.Add("JalneLixHeaderID", mapping.JalneLixHeaderId);
                parameters.Add("JalneLixHeaderTimestamp", mapping.JalneLixHeaderTimestamp);
                parameters.Add("JalneLixHeaderIsRemoved", mapping.JalneLixHeaderIsRemoved);
                // JalneLixHeaderUId and ExternalHeaderUId are never assigned in
                // AppointmentMapping, so both parameters receive null.
                parameters.Add("JalneLixHeaderUId", mapping.JalneLixHeaderUId);
                parameters.Add("ExternalHeaderID", mapping.ExternalHeaderId);
                parameters.Add("ExternalHeaderTimestamp", mapping.ExternalHeaderTimestamp);
                parameters.Add("ExternalHeaderIsRemoved", mapping.ExternalHeaderIsRemoved);
                parameters.Add("ExternalHeaderUId", mapping.ExternalHeaderUId);
                parameters.Add("UserName", mapping.UserName);
                parameters.Add("Version", mapping.Version);
                parameters.Add("Timestamp", mapping.Timestamp);

                access.BeginTransaction(DbIsolationLevel.ReadCommitted);
                access.ExecuteCommand(insertCommand, parameters);
                access.CommitTransaction();
            }
        }

        /// <summary>
        /// Rewrites the Data text of every OwnerMessageTemplate row. An UPDATE is issued for each
        /// row even when no Replace pattern matched and the text is unchanged.
        /// </summary>
        private void UpdateOwnerMessageTemplates(PELDEBEX.ServerCluster.Database.Access access)
        {
            string query = @"SELECT [ID], [Data] FROM [Personal].[OwnerMessageTemplate]";
            access.Query(query);
            IList<(Guid, string)> templates = new List<(Guid, string)>();
            using (SystemRs.IDataReader reader =
access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader["ID"];
                    // A null Data value fails this cast and stops the step before any update.
                    string data = (string)reader["Data"];
                    templates.Add(new ValueTuple<Guid, string>(id, data));
                }
            }

            string updateCommand = @"
UPDATE [Personal].[OwnerMessageTemplate] SET [Data]=@Data
WHERE [ID]=@ID;
";
            foreach ((Guid templateId, string templateData) in templates)
            {
                Guid id = templateId;
                string data = templateData;
                // Local midnight of today, five years back, converted to UTC. In a zone two hours
                // ahead of UTC, that midnight becomes 22:00 UTC of the previous day. The value is
                // recomputed per template, so a run crossing midnight can give later templates a
                // later date.
                DateTime filterEndDate = DateTime.Now.Date.AddYears(-5).ToUniversalTime();
                // Replace matches only this exact text, including spacing and trailing spaces, so
                // variants stay untouched. The empty filter end date becomes the "s"-formatted UTC
                // value followed by an otherwise-TRUE clause and acclaimFilterActive = TRUE. The
                // "s" format writes no zone marker. The next two replacements remove the daily and
                // period aggregate-group statements, and the last removes the acclaimJstGroup
                // argument.
                string updatedData = data.Replace(@"acclaimFilterEndDate = """"", string.Format(@"acclaimFilterEndDate = ""{0:s}""", filterEndDate) + @" otherwise TRUE, acclaimFilterActive = TRUE").Replace(@"create aggregate group !JST_NET_DAILYXAXESGROUPNAME! using func otherwise group. ", string.Empty).Replace(@"create aggregate group !JST_NET_PERIODXAXESGROUPNAME! using func otherwise group. ", string.Empty).Replace(@", @acclaimJstGroup = ""JST_NET_DAILYXAXESGROUPNAME""", string.Empty);
                Parameters parameters = new Parameters();
                parameters.Add("ID", id);
                parameters.Add("Data", updatedData);

                // Unlike the inserts and deletes, this update is not wrapped in BeginTransaction
                // and CommitTransaction.
                access.ExecuteCommand(updateCommand, parameters);
            }
        }

        private void ExecuteDelete(PELDEBEX.ServerCluster.Database.Access access, string statement)
        {
            // The statement text is appended verbatim after the procedure name, separated by one
            // space, and executed in its own ReadCommitted transaction.
            string command = "EXEC dbo.spSys_DeleteIDPAccounting_DEL " + statement;
            access.BeginTransaction(DbIsolationLevel.ReadCommitted);
            access.ExecuteCommand(command);
            access.CommitTransaction();
        }

        #region Mapping

        /// <summary>
        /// In-memory form of one Personal.AxisMapping row. Only Id, the two sync timestamps,
        /// JalneLixHeaderId, ExternalHeaderId, UserName and Timestamp are settable. Every other
        /// column is fixed: state "Created", stable, paired and synced true, every removed flag
        /// false, both email-address lists empty, and version 1.
        /// </summary>
        private class EmailAddressMapping
        {
            private System.Guid id;
            /// <summary>
            /// Initialized per instance, so each inserted row gets a distinct RealID, while ID
            /// keeps the source row's value.
            /// </summary>
            private readonly Guid realId = System.Guid.NewGuid();
            private readonly string lastCircleEntityState = "Created";
            private readonly bool isStable = true;
            private readonly bool isPaired = true;
            private readonly bool isSynced = true;
            private System.DateTime lastSyncJalneLixTimestamp;
            private readonly bool lastSyncJalneLixIsRemoved = false;
            private System.DateTime lastSyncExternalTimestamp;
            private readonly bool lastSyncExternalIsRemoved = false;
            private System.Guid jalneLixHeaderId;
            private readonly bool jalneLixHeaderIsRemoved = false;
            private readonly string jalneLixHeaderEmailAddresses = "";
            private string externalHeaderId;
            private readonly bool externalHeaderIsRemoved = false;
            private readonly string externalHeaderEmailAddresses = "";
            private string userName;
            private readonly int version = 1;
            private System.DateTime timestamp;

            public Guid Id
            {
                set => id = value;
                get => id; 
            }

            public Guid RealId => realId;

            public string LastCircleEntityState => lastCircleEntityState;

            public bool IsStable => isStable;

            public bool IsPaired => isPaired;

            public bool IsSynced => isSynced;

            public DateTime LastSyncJalneLixTimestamp
            {
                set => lastSyncJalneLixTimestamp = value;
                get => lastSyncJalneLixTimestamp; 
            }

            public bool LastSyncJalneLixIsRemoved => lastSyncJalneLixIsRemoved;

            public DateTime LastSyncExternalTimestamp
            {
                set => lastSyncExternalTimestamp = value;
                get => lastSyncExternalTimestamp; 
            }

            public bool LastSyncExternalIsRemoved => lastSyncExternalIsRemoved;

            public Guid JalneLixHeaderId
            {
                set => jalneLixHeaderId = value;
                get => jalneLixHeaderId; 
            }

            /// <summary>
            /// Mirrors LastSyncJalneLixTimestamp, so both columns receive the same value.
            /// ExternalHeaderTimestamp mirrors LastSyncExternalTimestamp the same way.
            /// </summary>
            public DateTime JalneLixHeaderTimestamp => LastSyncJalneLixTimestamp;

            public bool JalneLixHeaderIsRemoved => jalneLixHeaderIsRemoved;

            public string JalneLixHeaderEmailAddresses => jalneLixHeaderEmailAddresses;

            public string ExternalHeaderId
            {
                set => externalHeaderId = value;
                get => externalHeaderId; 
            }

            public DateTime ExternalHeaderTimestamp => LastSyncExternalTimestamp;

            public bool ExternalHeaderIsRemoved => externalHeaderIsRemoved;

            public string ExternalHeaderEmailAddresses => externalHeaderEmailAddresses;

            public string UserName
            {
                set => userName = value;
                get => userName; 
            }

            public int Version => version;

            public DateTime Timestamp
            {
                set => timestamp = value;
                get => timestamp; 
            }
        }

        /// <summary>
        /// In-memory form of one Personal.AppointmentMapping row, with the same settable members
        /// and fixed defaults as EmailAddressMapping. The two email-address strings are replaced by
        /// JalneLixHeaderUId and ExternalHeaderUId.
        /// </summary>
        private class AppointmentMapping
        {
            private System.Guid id;
            private readonly Guid realId = System.Guid.NewGuid();
            private readonly string lastCircleEntityState = "Created";
            private readonly bool isStable = true;
            private readonly bool isPaired = true;
            private readonly bool isSynced = true;
            private System.DateTime lastSyncJalneLixTimestamp;
            private readonly bool lastSyncJalneLixIsRemoved = false;
            private System.DateTime lastSyncExternalTimestamp;
            private readonly bool lastSyncExternalIsRemoved = false;
            private System.Guid jalneLixHeaderId;
            private readonly bool jalneLixHeaderIsRemoved = false;
            /// <summary>
            /// Readonly with no initializer and no constructor assignment, so it stays null. The
            /// same holds for externalHeaderUId.
            /// </summary>
            private readonly string jalneLixHeaderUId;
            private string externalHeaderId;
            private readonly bool externalHeaderIsRemoved = false;
            private readonly string externalHeaderUId;
            private string userName;
            private readonly int version = 1;
            private System.DateTime timestamp;

            public Guid Id
            {
                set => id = value;
                get => id; 
            }

            public Guid RealId => realId;

            public string LastCircleEntityState => lastCircleEntityState;

            public bool IsStable => isStable;

            public bool IsPaired => isPaired;

            public bool IsSynced => isSynced;

            public DateTime LastSyncJalneLixTimestamp
            {
                set => lastSyncJalneLixTimestamp = value;
                get => lastSyncJalneLixTimestamp; 
            }

            public bool LastSyncJalneLixIsRemoved => lastSyncJalneLixIsRemoved;

            public DateTime LastSyncExternalTimestamp
            {
                set => lastSyncExternalTimestamp = value;
                get => lastSyncExternalTimestamp; 
            }

            public bool LastSyncExternalIsRemoved => lastSyncExternalIsRemoved;

            public Guid JalneLixHeaderId
            {
                set => jalneLixHeaderId = value;
                get => jalneLixHeaderId; 
            }

            public DateTime JalneLixHeaderTimestamp => LastSyncJalneLixTimestamp;

            public bool JalneLixHeaderIsRemoved => jalneLixHeaderIsRemoved;

            public string JalneLixHeaderUId => jalneLixHeaderUId;

            public string ExternalHeaderId
            {
                set => externalHeaderId = value;
                get => externalHeaderId; 
            }

            public DateTime ExternalHeaderTimestamp => LastSyncExternalTimestamp;

            public bool ExternalHeaderIsRemoved => externalHeaderIsRemoved;

            public string ExternalHeaderUId => externalHeaderUId;

            public string UserName
            {
                set => userName = value;
                get => userName; 
            }

            public int Version => version;

            public DateTime Timestamp
            {
                set => timestamp = value;
                get => timestamp; 
            }
        }

        /// <summary>
        /// Identifies an external appointment by header id and calendar id. It serves as the
        /// HashSet key for deduplication and as the value serialized into ExternalHeaderId. The
        /// properties are settable, so a key must not change after it is added to a set, or its
        /// hash bucket no longer matches.
        /// </summary>
        private class AppointmentMappingKey : IEquatable<AppointmentMappingKey>
        {
            private string id;
            private string calendarId;

            public string Id
            {
                set => id = value;
                get => id; 
            }

            public string CalendarId
            {
                set => calendarId = value;
                get => calendarId; 
            }

            public bool Equals(AppointmentMappingKey other)
            {
                if (other == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                // Equal when both Id and CalendarId compare equal through EquatableUtils.EqualTo.
                return EquatableUtils.EqualTo(Id, other.Id) && EquatableUtils.EqualTo(CalendarId, other.CalendarId);
            }

            /// <summary>
            /// Routes the object overload to the typed Equals, so HashSet gets the same result
            /// through either overload.
            /// </summary>
            public override bool Equals(object obj) => obj != null && (ReferenceEquals(this, obj) || obj is AppointmentMappingKey other && Equals(other));
            public override int GetHashCode()
            {
                // Seeds the CalendarId hash with the Id hash, so it covers the same two fields
                // Equals compares. Keys that Equals treats as equal are meant to land in the same
                // bucket.
                int hash = EquatableUtils.GetObjectHashCode(Id);
                hash = EquatableUtils.GetObjectHashCode(CalendarId, hash);
                return hash;
            }
        }

        #endregion
    }
}
