/*
 * Runs a one-off migration of permission data through one shared Database.Access, in the fixed
 * order set by Run. It rewrites ObservationZone permission rows, adds a Created column to the
 * permission table, and derives explicit per-user permissions for cycles, sample additions,
 * additions, experiments, DCS values and currents from permissions held on the entities they link
 * to. Last, it copies observation expiry dates into invitationExpiry. Each step reads its rows
 * into in-memory lists and dictionaries, disposing the reader, before it writes. Generated
 * permissions go out as multi-row INSERT statements of up to about a hundred rows each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Run is the only public member. The private helpers share no instance fields, so data moves
    /// between queries only through local lists and dictionaries inside each helper.
    /// </summary>
    public class UpdateData153 : IUpdateData
    {
        /// <summary>
        /// One permission row read by RemoveInvalidPermissionsForObservationZones. It is kept in
        /// memory because the source rows are deleted before the replacement rows are written.
        /// </summary>
        private class OldPermission
        {
            public Guid Id { get; set; }
            public Guid UserId { get; set; }
            public string EntityType { get; set; }
            public Guid EntityId { get; set; }
            /// <summary>
            /// Read with a direct (int) cast, so the AccessRight column must come back as a 32-bit
            /// integer or the read throws.
            /// </summary>
            public int AccessRight { get; set; }
            public int Version { get; set; }
            /// <summary>
            /// Copied unchanged into the rewritten row, then sent to the database as a "u"
            /// formatted string by AddPermission.
            /// </summary>
            public DateTime Timestamp { get; set; }
        }
        /// <summary>
        /// Row shape written by AddPermission. Each property feeds exactly one parameter of its
        /// INSERT, so adding a property here means adding a column and a parameter there too.
        /// </summary>
        private class NewPermission
        {
            public Guid Id { get; set; }
            /// <summary>
            /// Guid.Empty for every row built in this file.
            /// </summary>
            public Guid OwnerId { get; set; }
            public Guid PermissionId { get; set; }
            /// <summary>
            /// Holds the literal "Series.Completing" for every row built in this file.
            /// </summary>
            public string PermissionEntityType { get; set; }
            public Guid UserId { get; set; }
            public string EntityType { get; set; }
            public Guid EntityId { get; set; }
            public int AccessRight { get; set; }
            /// <summary>
            /// Set to 1 on rewrite rather than taken from OldPermission.Version, which is read but
            /// not carried over.
            /// </summary>
            public int Version { get; set; }
            public DateTime Timestamp { get; set; }
        }
        /// <summary>
        /// One cycle row. Id keys the link dictionaries, and OwnerId is taken out of the computed
        /// grantee set so the owner never gets a generated row.
        /// </summary>
        private class CycleItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
        }
        /// <summary>
        /// One sampleaddition row. OwnerId is excluded from the generated grantees the same way as
        /// for cycles.
        /// </summary>
        private class SampleAdditionItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
        }
        /// <summary>
        /// Shared by two readers. AddInvitationExpiryDate fills Id and ExpiryDate, while the
        /// addition pass fills Id and OwnerId and leaves ExpiryDate at its default.
        /// </summary>
        private class ExpiringItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
            public DateTime ExpiryDate { get; set; }
        }
        /// <summary>
        /// One experiment row. The owner is removed from the grantees only after the extra
        /// per-experiment query has added its users.
        /// </summary>
        private class ExperimentItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
        }
        /// <summary>
        /// One dcsvalue row, used only for its Id and the owner exclusion.
        /// </summary>
        private class DcsValueItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
        }
        /// <summary>
        /// One current row, used only for its Id and the owner exclusion.
        /// </summary>
        private class CurrentItem
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
        }
        /// <summary>
        /// One permission row loaded by GenerateAndInsertNewPermissions. Only EntityType, EntityId
        /// and UserId are read when the lookups are built.
        /// </summary>
        private class PermissionItem
        {
            public Guid Id { get; set; }
            public Guid CategoryId { get; set; }
            /// <summary>
            /// Null when the column is NULL. Such a row matches none of the four type branches
            /// below and adds nothing.
            /// </summary>
            public string EntityType { get; set; }
            public Guid EntityId { get; set; }
            public Guid UserId { get; set; }
        }
        /// <summary>
        /// Created in a static field initializer, which runs inside the static constructor, so
        /// GetCurrentMethod's DeclaringType resolves to UpdateData153 and names the log category.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Runs the four steps in sequence. Each is wrapped in MeasureExecutionTime so its duration
        /// is recorded under the given label when the using block disposes it.
        /// </summary>
        public void Run(Database.Access access)
        {
            // Runs before the Created column exists, so its inserts name no Created column. The
            // later ALTER fills that column for these rows from its default.
            using (new MeasureExecutionTime("UpdateData153.RemoveInvalidPermissionsForObservationZones"))
                RemoveInvalidPermissionsForObservationZones(access);
            // Must come before GenerateAndInsertNewPermissions, whose INSERT statements write the
            // Created column this step adds.
            using (new MeasureExecutionTime("UpdateData153.AddPermissionCreatedTimestamps"))
                AddPermissionCreatedTimestamps(access);
            using (new MeasureExecutionTime("UpdateData153.GenerateAndInsertNewPermissions"))
                GenerateAndInsertNewPermissions(access);
            // Uses only the observation and invitationExpiry tables, so its position after the
            // permission steps has no data dependency on them.
            using (new MeasureExecutionTime("UpdateData153.AddInvitationExpiryDate"))
                AddInvitationExpiryDate(access);
        }
        /// <summary>
        /// Copies the expiry date of each observation that has one into invitationExpiry, one row
        /// per observation, keyed by the observation's own Id.
        /// </summary>
        private void AddInvitationExpiryDate(Database.Access access)
        {
            // Reads every observation, including those whose ExpiryDate is NULL. The filtering
            // happens while reading.
            string query = $"SELECT Id, ExpiryDate from [dbo].[observation]";
            access.Query(query);
            var observationExpiryDate = new List<ExpiringItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // Skips NULL dates, which would otherwise fail the (DateTime) cast.
                    // Observations without a date get no invitationExpiry row.
                    if (reader["ExpiryDate"] != DBNull.Value)
                    {
                        var observation = new ExpiringItem
                        {
                            Id = (Guid)reader["Id"],
                            ExpiryDate = (DateTime)reader["ExpiryDate"]
                        };
                        observationExpiryDate.Add(observation);
                    }
                }
            }
            // Issues one INSERT per collected observation with no batching, so N dated
            // observations mean N separate commands.
            foreach (var observation in observationExpiryDate)
            {
                query = $"INSERT INTO [dbo].[invitationExpiry]([Id], [ExpiryDate])" +
                         $"VALUES (@Id, @ExpiryDate)";
                var parameters = new Parameters();
                // Reuses the observation Id as the invitationExpiry Id, which pairs the two rows
                // one-to-one by key. A duplicate Id in the target table would make that insert
                // fail.
                parameters.Add("Id", observation.Id, null);
                // The "u" pattern writes a sortable yyyy-MM-dd HH:mm:ssZ string and does not
                // convert the value's time zone first.
                parameters.Add("ExpiryDate", observation.ExpiryDate.ToString("u"), null);
                access.ExecuteCommand(query, parameters);
            }
        }
        /// <summary>
        /// Builds four lookups from existing permissions, each mapping an entity id to the set of
        /// users holding a permission of one type on it. For each kind of dependent entity, it then
        /// loads that entity's link columns and unions the users found on its linked ids. After
        /// removing the entity's owner, it inserts one permission row per remaining user with the
        /// entity's own type name. Each phase resets the shared batch builder and parameters before
        /// running.
        /// </summary>
        private void GenerateAndInsertNewPermissions(Database.Access access)
        {
            Logger.LogDebug("Looking for potentially missing permissions for cycles...");
            // Loads only the permissions whose EntityType is 'Category', 'Cycle',
            // 'CategoryCompleting' or 'Cycle.Completing'. The lookups built below key on
            // EntityType, so each of those four strings fills its own lookup.
            string query = $"SELECT [Id], [UserId], [EntityType], [EntityId], [AccessRight], [Version], [Timestamp] FROM[dbo].[permission] WHERE EntityType = 'Category' OR EntityType = 'Cycle' OR EntityType = 'CategoryCompleting' OR EntityType = 'Cycle.Completing'";
            access.Query(query);
            // Holds every matching permission row in memory before grouping, so memory grows with
            // the number of such rows.
            var oldPermissions = new List<PermissionItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var permission = new PermissionItem
                    {
                        Id = (Guid)reader["Id"],
                        CategoryId = (Guid)reader["Id"],
                        EntityType = reader["EntityType"] == DBNull.Value ? null : (string)reader["EntityType"],
                        EntityId = (Guid)reader["EntityId"],
                        UserId = (Guid)reader["UserId"]
                    };
                    oldPermissions.Add(permission);
                }
            }
            // Each lookup maps an EntityId to a HashSet of user ids. The set collapses repeats:
            // rows (Category, C1, U1), (Category, C1, U2) and (Category, C1, U1) give C1 → {U1,
            // U2}.
            var cyclesWithCategoryPermissionsDict = new Dictionary<Guid, HashSet<Guid>>();
            var cyclesWithCyclePermissionsDict = new Dictionary<Guid, HashSet<Guid>>();
            var cyclesCompletingWithCategoryPermissionsDict = new Dictionary<Guid, HashSet<Guid>>();
            var cyclesCompletingWithCyclePermissionsDict = new Dictionary<Guid, HashSet<Guid>>();
            foreach (var permission in oldPermissions)
            {
                if (permission.EntityType == "Category")
                {
                    // Creates the set on the first row seen for an entity id. Later rows for the
                    // same id add to that existing set.
                    if (!cyclesWithCategoryPermissionsDict.ContainsKey(permission.EntityId))
                        cyclesWithCategoryPermissionsDict[permission.EntityId] = new HashSet<Guid>();
                    cyclesWithCategoryPermissionsDict[permission.EntityId].Add(permission.UserId);
                }
                else if (permission.EntityType == "Cycle")
            {
                if (!cyclesWithCyclePermissionsDict.ContainsKey(permission.EntityId))
                        cyclesWithCyclePermissionsDict[permission.EntityId] = new HashSet<Guid>();
                    cyclesWithCyclePermissionsDict[permission.EntityId].Add(permission.UserId);
            }
                else if (permission.EntityType == "CategoryCompleting")
                {
                    if (!cyclesCompletingWithCategoryPermissionsDict.ContainsKey(permission.EntityId))
                        cyclesCompletingWithCategoryPermissionsDict[permission.EntityId] = new HashSet<Guid>();
                    cyclesCompletingWithCategoryPermissionsDict[permission.EntityId].Add(permission.UserId);
                }
                else if (permission.EntityType == "Cycle.Completing")
                {
                    if (!cyclesCompletingWithCyclePermissionsDict.ContainsKey(permission.EntityId))
                        cyclesCompletingWithCyclePermissionsDict[permission.EntityId] = new HashSet<Guid>();
                    cyclesCompletingWithCyclePermissionsDict[permission.EntityId].Add(permission.UserId);
                }
            }

            Logger.LogDebug($"Getting Cycle ids..");
            // Loads every cycle with its owner. This list drives the cycle insert loop, while the
            // four queries below only supply the link lookups.
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[cycle]";
            access.Query(query);
            var cycles = new List<CycleItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycle = new CycleItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    cycles.Add(cycle);
                }
            }
            // Scans the cycle table once per link column. Each row appends its
            // CategorycompletingId to the list keyed by the cycle Id, and a NULL in that column
            // makes the (Guid) cast throw.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[cycle]";
            access.Query(query);
            var cycleCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var cycleId = (Guid)reader["Id"];
                    // Appends when the cycle Id was seen before and starts a new one-element list
                    // otherwise, so rows sharing an Id end up in one list.
                    if (cycleCategoriesCompletingsDict.TryGetValue(cycleId, out var categoryCompletingsForCycle))
                    {
                        categoryCompletingsForCycle.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForCycle = new List<Guid> { categoryCompletingId };
                        cycleCategoriesCompletingsDict.Add(cycleId, categoryCompletingsForCycle);
                    }
                }
            }
            // Same grouping for the CycleId column, which is matched against the 'Cycle'
            // permission lookup.
            query = $"SELECT [Id], [CycleId] from [dbo].[cycle]";
            access.Query(query);
            var cycleCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var linkedCycleId = (Guid)reader["CycleId"];
                    var cycleId = (Guid)reader["Id"];
                    if (cycleCyclesDict.TryGetValue(cycleId, out var cyclesForCycle))
                    {
                        cyclesForCycle.Add(linkedCycleId);
                    }
                    else
                    {
                        cyclesForCycle = new List<Guid> { linkedCycleId };
                        cycleCyclesDict.Add(cycleId, cyclesForCycle);
                    }
                }
            }
            // Same grouping for CyclecompletingId, matched against the 'Cycle.Completing' lookup.
            query = $"SELECT [Id], [CyclecompletingId] from [dbo].[cycle]";
            access.Query(query);
            var cycleCyclesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleCompletingId = (Guid)reader["CyclecompletingId"];
                    var cycleId = (Guid)reader["Id"];
                    if (cycleCyclesCompletingsDict.TryGetValue(cycleId, out var cycleCompletingsForCycle))
                    {
                        cycleCompletingsForCycle.Add(cycleCompletingId);
                    }
                    else
                    {
                        cycleCompletingsForCycle = new List<Guid> { cycleCompletingId };
                        cycleCyclesCompletingsDict.Add(cycleId, cycleCompletingsForCycle);
                    }
                }
            }
            // Same grouping for CategoryId, matched against the 'Category' lookup. Only the cycle
            // pass uses this fourth source.
            query = $"SELECT [Id], [CategoryId] from [dbo].[cycle]";
            access.Query(query);
            var cycleCategoriesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryId = (Guid)reader["CategoryId"];
                    var cycleId = (Guid)reader["Id"];
                    if (cycleCategoriesDict.TryGetValue(cycleId, out var categoriesForCycle))
                    {
                        categoriesForCycle.Add(categoryId);
                    }
                    else
                    {
                        categoriesForCycle = new List<Guid> { categoryId };
                        cycleCategoriesDict.Add(cycleId, categoriesForCycle);
                    }
                }
            }

            // Shared INSERT prefix. A builder longer than this prefix means at least one VALUES
            // tuple is waiting to be sent, which the final flush checks rely on.
            var insertStatementsTemplate = "INSERT INTO [dbo].[permission] ([Id], [UserId], [EntityType], [EntityId], [AccessRight], [Version], [Created], [Updated]) VALUES         ";
            var executionStringBuilder = new StringBuilder();
            executionStringBuilder.Append(insertStatementsTemplate);
            // Numbers the parameters of each tuple (@Id0, @UserId0, …). It is not reset after a
            // flush, so names keep rising within a phase, while each batch still gets a fresh
            // Parameters object.
            int executionQueryCounter = 0;
            var insertParameters = new Parameters();

            // For each cycle, collects the users who hold permissions on any id the cycle links to
            // through its four link columns.
            foreach (var cycle in cycles)
            {
                // A set, so a user reached through several links still yields one row for this
                // cycle.
                var permissionsToInsert = new HashSet<Guid>();
                // TryGetValue leaves the list null when the cycle has no entry, hence the null
                // check before looping.
                cycleCategoriesCompletingsDict.TryGetValue(cycle.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Users with a 'Cycle' permission on the linked cycle are carried over to this
                // cycle.
                cycleCyclesDict.TryGetValue(cycle.Id, out var linkedCycleIds);
                if (linkedCycleIds != null)
                    foreach (var linkedCycleId in linkedCycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(linkedCycleId, out var cyclesCycleAccessors))
                            foreach (var userId in cyclesCycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Users with a 'Cycle.Completing' permission on the completing cycle are carried
                // over.
                cycleCyclesCompletingsDict.TryGetValue(cycle.Id, out var cycleCompletingIds);
                if (cycleCompletingIds != null)
                    foreach (var cycleCompletingId in cycleCompletingIds)
                    {
                        if (cyclesCompletingWithCyclePermissionsDict.TryGetValue(cycleCompletingId, out var cycleCompletingsCyclesAccessors))
                            foreach (var userId in cycleCompletingsCyclesAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Users with a 'Category' permission on the cycle's category are carried over.
                cycleCategoriesDict.TryGetValue(cycle.Id, out var categoryIds);
                if (categoryIds != null)
                    foreach (var categoryId in categoryIds)
                    {
                        if (cyclesWithCategoryPermissionsDict.TryGetValue(categoryId, out var cyclesCategoryAccessors))
                            foreach (var userId in cyclesCategoryAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // The owner is removed after all sources are merged. If the links give {U1, U2,
                // Owner}, only U1 and U2 get rows.
                permissionsToInsert.Remove(cycle.OwnerId);

                // Each remaining user becomes one VALUES tuple that grants a fixed access right of
                // 63 at version 1 on this cycle.
                foreach (var user in permissionsToInsert)
                {
                    // Created and Updated bind to the same @Created parameter, so both columns get
                    // the same instant for a row.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'Cycle', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    // A fresh id per generated row. The migration does not check whether an
                    // identical user and entity permission already exists.
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", cycle.Id, null);
                    // Captured per row, so rows in one batch can differ by a few ticks.
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Flushes when the incremented counter leaves remainder 99. The first batch
                    // holds tuples 0–98 (99 rows), and every later batch holds 100, for example
                    // tuples 99–198 when the counter reaches 199.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        // Restarts the builder and the parameter set for the next batch. The
                        // counter keeps running so parameter names stay distinct.
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the last partial batch. When no tuple was appended, the length equals the
            // prefix and nothing is sent.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            // The sample phase reuses the permission lookups built above. Only the entity rows and
            // link columns are read again.
            Logger.LogDebug("Looking for missing permissions for samples...");
            // Loads every sample addition with its owner to drive the insert loop.
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[sampleaddition]";
            access.Query(query);
            var samples = new List<SampleAdditionItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var sampleAddition = new SampleAdditionItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    samples.Add(sampleAddition);
                }
            }
            // Groups CategorycompletingId by sample Id. A NULL link value makes the cast throw, as
            // in the cycle pass.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[sampleaddition]";
            access.Query(query);
            var sampleCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var sampleId = (Guid)reader["Id"];
                    if (sampleCategoriesCompletingsDict.TryGetValue(sampleId, out var categoryCompletingsForSample))
                    {
                        categoryCompletingsForSample.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForSample = new List<Guid> { categoryCompletingId };
                        sampleCategoriesCompletingsDict.Add(sampleId, categoryCompletingsForSample);
                    }
                }
            }
            // Groups CycleId by sample Id, matched against the 'Cycle' lookup.
            query = $"SELECT [Id], [CycleId] from [dbo].[sampleaddition]";
            access.Query(query);
            var sampleCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleId = (Guid)reader["CycleId"];
                    var sampleId = (Guid)reader["Id"];
                    if (sampleCyclesDict.TryGetValue(sampleId, out var cyclesForSample))
                    {
                        cyclesForSample.Add(cycleId);
                    }
                    else
                    {
                        cyclesForSample = new List<Guid> { cycleId };
                        sampleCyclesDict.Add(sampleId, cyclesForSample);
                    }
                }
            }
            // Groups CyclecompletingId by sample Id, matched against the 'Cycle.Completing'
            // lookup.
            query = $"SELECT [Id], [CyclecompletingId] from [dbo].[sampleaddition]";
            access.Query(query);
            var sampleCyclesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleCompletingId = (Guid)reader["CyclecompletingId"];
                    var sampleId = (Guid)reader["Id"];
                    if (sampleCyclesCompletingsDict.TryGetValue(sampleId, out var cycleCompletingsForSample))
                    {
                        cycleCompletingsForSample.Add(cycleCompletingId);
                    }
                    else
                    {
                        cycleCompletingsForSample = new List<Guid> { cycleCompletingId };
                        sampleCyclesCompletingsDict.Add(sampleId, cycleCompletingsForSample);
                    }
                }
            }

            // Resets the batch state for this phase. Restarting the counter at 0 is fine because
            // each batch has its own Parameters object.
            executionStringBuilder.Clear();
            executionStringBuilder.Append(insertStatementsTemplate);
            executionQueryCounter = 0;
            insertParameters = new Parameters();

            // Samples draw from three sources: category-completing, cycle and cycle-completing.
            // There is no 'Category' source as there is for cycles.
            foreach (var sample in samples)
            {
                var permissionsToInsert = new HashSet<Guid>();
                // A sample with no entry in this dictionary contributes nothing from this source.
                sampleCategoriesCompletingsDict.TryGetValue(sample.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Users with a 'Cycle' permission on the sample's cycle are carried over.
                sampleCyclesDict.TryGetValue(sample.Id, out var cycleIds);
                if (cycleIds != null)
                    foreach (var cycleId in cycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(cycleId, out var cycleAccessors))
                            foreach (var userId in cycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Users with a 'Cycle.Completing' permission on the sample's completing cycle are
                // carried over.
                sampleCyclesCompletingsDict.TryGetValue(sample.Id, out var cycleCompletingIds);
                if (cycleCompletingIds != null)
                    foreach (var cycleCompletingId in cycleCompletingIds)
                    {
                        if (cyclesCompletingWithCyclePermissionsDict.TryGetValue(cycleCompletingId, out var cycleCompletingAccessors))
                            foreach (var userId in cycleCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Excludes the sample's owner after the union, as in the cycle pass.
                permissionsToInsert.Remove(sample.OwnerId);

                foreach (var user in permissionsToInsert)
                {
                    // Same tuple layout as the cycle pass, with the entity type written as
                    // 'SampleAddition'.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'SampleAddition', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", sample.Id, null);
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Same 99-then-100 flush rhythm as the cycle pass, counted from 0 again for
                    // this phase.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the remaining sample tuples, if there are any.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            // The addition phase uses the same three sources as samples.
            Logger.LogDebug("Looking for missing permissions for additions...");
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[addition]";
            access.Query(query);
            // ExpiringItem is used here only for Id and OwnerId.
            var additions = new List<ExpiringItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var addition = new ExpiringItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    additions.Add(addition);
                }
            }
            // Groups CategorycompletingId by addition Id for the 'CategoryCompleting' lookup.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[addition]";
            access.Query(query);
            var additionCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var additionId = (Guid)reader["Id"];
                    if (additionCategoriesCompletingsDict.TryGetValue(additionId, out var categoryCompletingsForAddition))
                    {
                        categoryCompletingsForAddition.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForAddition = new List<Guid> { categoryCompletingId };
                        additionCategoriesCompletingsDict.Add(additionId, categoryCompletingsForAddition);
                    }
                }
            }
            // Groups CycleId by addition Id for the 'Cycle' lookup.
            query = $"SELECT [Id], [CycleId] from [dbo].[addition]";
            access.Query(query);
            var additionCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleId = (Guid)reader["CycleId"];
                    var additionId = (Guid)reader["Id"];
                    if (additionCyclesDict.TryGetValue(additionId, out var cyclesForAddition))
                    {
                        cyclesForAddition.Add(cycleId);
                    }
                    else
                    {
                        cyclesForAddition = new List<Guid> { cycleId };
                        additionCyclesDict.Add(additionId, cyclesForAddition);
                    }
                }
            }
            // Groups CyclecompletingId by addition Id for the 'Cycle.Completing' lookup.
            query = $"SELECT [Id], [CyclecompletingId] from [dbo].[addition]";
            access.Query(query);
            var additionCyclesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleCompletingId = (Guid)reader["CyclecompletingId"];
                    var additionId = (Guid)reader["Id"];
                    if (additionCyclesCompletingsDict.TryGetValue(additionId, out var cycleCompletingsForAddition))
                    {
                        cycleCompletingsForAddition.Add(cycleCompletingId);
                    }
                    else
                    {
                        cycleCompletingsForAddition = new List<Guid> { cycleCompletingId };
                        additionCyclesCompletingsDict.Add(additionId, cycleCompletingsForAddition);
                    }
                }
            }

            // Resets the builder, counter and parameters so no sample tuples leak into addition
            // batches.
            executionStringBuilder.Clear();
            executionStringBuilder.Append(insertStatementsTemplate);
            executionQueryCounter = 0;
            insertParameters = new Parameters();

            // For each addition, unions the users found through its three link lists.
            foreach (var addition in additions)
            {
                var permissionsToInsert = new HashSet<Guid>();
                additionCategoriesCompletingsDict.TryGetValue(addition.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                additionCyclesDict.TryGetValue(addition.Id, out var cycleIds);
                if (cycleIds != null)
                    foreach (var cycleId in cycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(cycleId, out var cycleAccessors))
                            foreach (var userId in cycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                additionCyclesCompletingsDict.TryGetValue(addition.Id, out var cycleCompletingIds);
                if (cycleCompletingIds != null)
                    foreach (var cycleCompletingId in cycleCompletingIds)
                    {
                        if (cyclesCompletingWithCyclePermissionsDict.TryGetValue(cycleCompletingId, out var cycleCompletingAccessors))
                            foreach (var userId in cycleCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Owner excluded after the union.
                permissionsToInsert.Remove(addition.OwnerId);

                foreach (var user in permissionsToInsert)
                {
                    // Rows for this phase carry the entity type 'Addition'.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'Addition', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", addition.Id, null);
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Flushes a full batch using the same remainder test.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the remaining addition tuples.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            // The experiment phase uses two link sources plus one query per experiment against the
            // permission table.
            Logger.LogDebug("Looking for missing permissions for Experiments...");
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[experiment]";
            access.Query(query);
            var experiments = new List<ExperimentItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var experiment = new ExperimentItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    experiments.Add(experiment);
                }
            }
            // Groups CategorycompletingId by experiment Id.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[experiment]";
            access.Query(query);
            var experimentCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var experimentId = (Guid)reader["Id"];
                    if (experimentCategoriesCompletingsDict.TryGetValue(experimentId, out var categoryCompletingsForExperiment))
                    {
                        categoryCompletingsForExperiment.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForExperiment = new List<Guid> { categoryCompletingId };
                        experimentCategoriesCompletingsDict.Add(experimentId, categoryCompletingsForExperiment);
                    }
                }
            }
            // Groups CycleId by experiment Id. Experiments have no cycle-completing source.
            query = $"SELECT [Id], [CycleId] from [dbo].[experiment]";
            access.Query(query);
            var experimentCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleId = (Guid)reader["CycleId"];
                    var experimentId = (Guid)reader["Id"];
                    if (experimentCyclesDict.TryGetValue(experimentId, out var cyclesForExperiment))
                    {
                        cyclesForExperiment.Add(cycleId);
                    }
                    else
                    {
                        cyclesForExperiment = new List<Guid> { cycleId };
                        experimentCyclesDict.Add(experimentId, cyclesForExperiment);
                    }
                }
            }

            // Fresh batch state for experiments.
            executionStringBuilder.Clear();
            executionStringBuilder.Append(insertStatementsTemplate);
            executionQueryCounter = 0;
            insertParameters = new Parameters();

            // For each experiment, merges users from its category-completing and cycle links, then
            // adds every user holding any permission on the experiment's addition.
            foreach (var experiment in experiments)
            {
                var permissionsToInsert = new HashSet<Guid>();
                experimentCategoriesCompletingsDict.TryGetValue(experiment.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                experimentCyclesDict.TryGetValue(experiment.Id, out var cycleIds);
                if (cycleIds != null)
                    foreach (var cycleId in cycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(cycleId, out var cycleAccessors))
                            foreach (var userId in cycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Matches permission rows by EntityId alone, with no EntityType filter, so users
                // holding a permission of any type on that addition id are included.
                query = $"SELECT [UserId] FROM [dbo].[permission] WHERE EntityId IN (SELECT [AdditionId] FROM [dbo].[experiment] WHERE Id = @EntityId)";
                var parameters = new Parameters();
                parameters.Add("EntityId", experiment.Id, null);
                // Runs once per experiment, so E experiments mean E extra round trips before any
                // insert in this phase.
                access.Query(query, parameters);
                // Reads the single UserId column of the result into a list of Guids.
                var adittionOwnersIds = DataBroker.LoadList<Guid>(access);
                // The set absorbs users already found through the link lookups.
                foreach (var additionOwnerId in adittionOwnersIds)
                {
                    permissionsToInsert.Add(additionOwnerId);
                }

                // Removing the owner after the addition query keeps the owner out even if they
                // hold a permission on the addition.
                permissionsToInsert.Remove(experiment.OwnerId);

                foreach (var user in permissionsToInsert)
                {
                    // Rows for this phase carry the entity type 'Experiment'.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'Experiment', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", experiment.Id, null);
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Same remainder-based flush as the earlier phases.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the remaining experiment tuples.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            // The DCS value phase uses only the category-completing and cycle sources.
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[dcsvalue]";
            access.Query(query);
            var dcsValues = new List<DcsValueItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var dcsValue = new DcsValueItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    dcsValues.Add(dcsValue);
                }
            }
            // Groups CategorycompletingId by dcsvalue Id.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[dcsvalue]";
            access.Query(query);
            var dcsValueCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var dcsValueId = (Guid)reader["Id"];
                    if (dcsValueCategoriesCompletingsDict.TryGetValue(dcsValueId, out var categoryCompletingsForDcsValue))
                    {
                        categoryCompletingsForDcsValue.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForDcsValue = new List<Guid> { categoryCompletingId };
                        dcsValueCategoriesCompletingsDict.Add(dcsValueId, categoryCompletingsForDcsValue);
                    }
                }
            }
            // Groups CycleId by dcsvalue Id.
            query = $"SELECT [Id], [CycleId] from [dbo].[dcsvalue]";
            access.Query(query);
            var dcsValueCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleId = (Guid)reader["CycleId"];
                    var dcsValueId = (Guid)reader["Id"];
                    if (dcsValueCyclesDict.TryGetValue(dcsValueId, out var cyclesForDcsValue))
                    {
                        cyclesForDcsValue.Add(cycleId);
                    }
                    else
                    {
                        cyclesForDcsValue = new List<Guid> { cycleId };
                        dcsValueCyclesDict.Add(dcsValueId, cyclesForDcsValue);
                    }
                }
            }

            // Fresh batch state for DCS values.
            executionStringBuilder.Clear();
            executionStringBuilder.Append(insertStatementsTemplate);
            executionQueryCounter = 0;
            insertParameters = new Parameters();

            // For each DCS value, unions users from its two link lists.
            foreach (var dcsValue in dcsValues)
            {
                var permissionsToInsert = new HashSet<Guid>();
                dcsValueCategoriesCompletingsDict.TryGetValue(dcsValue.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                dcsValueCyclesDict.TryGetValue(dcsValue.Id, out var cycleIds);
                if (cycleIds != null)
                    foreach (var cycleId in cycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(cycleId, out var cycleAccessors))
                            foreach (var userId in cycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Owner excluded after the union.
                permissionsToInsert.Remove(dcsValue.OwnerId);

                foreach (var user in permissionsToInsert)
                {
                    // Rows for this phase carry the entity type 'DCSValue'.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'DCSValue', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", dcsValue.Id, null);
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Flushes a full batch.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the remaining DCS value tuples.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            // The current phase mirrors the DCS value phase: two sources, same row layout.
            query = $"SELECT [Id], [OwnerId] FROM [dbo].[current]";
            access.Query(query);
            var currents = new List<CurrentItem>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var current = new CurrentItem
                    {
                        Id = (Guid)reader["Id"],
                        OwnerId = (Guid)reader["OwnerId"]
                    };
                    currents.Add(current);
                }
            }
            // Groups CategorycompletingId by current Id.
            query = $"SELECT [Id], [CategorycompletingId] from [dbo].[current]";
            access.Query(query);
            var currentCategoriesCompletingsDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var categoryCompletingId = (Guid)reader["CategorycompletingId"];
                    var currentId = (Guid)reader["Id"];
                    if (currentCategoriesCompletingsDict.TryGetValue(currentId, out var categoryCompletingsForCurrent))
                    {
                        categoryCompletingsForCurrent.Add(categoryCompletingId);
                    }
                    else
                    {
                        categoryCompletingsForCurrent = new List<Guid> { categoryCompletingId };
                        currentCategoriesCompletingsDict.Add(currentId, categoryCompletingsForCurrent);
                    }
                }
            }
            // Groups CycleId by current Id.
            query = $"SELECT [Id], [CycleId] from [dbo].[current]";
            access.Query(query);
            var currentCyclesDict = new Dictionary<Guid, IList<Guid>>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var cycleId = (Guid)reader["CycleId"];
                    var currentId = (Guid)reader["Id"];
                    if (currentCyclesDict.TryGetValue(currentId, out var cyclesForCurrent))
                    {
                        cyclesForCurrent.Add(cycleId);
                    }
                    else
                    {
                        cyclesForCurrent = new List<Guid> { cycleId };
                        currentCyclesDict.Add(currentId, cyclesForCurrent);
                    }
                }
            }

            // Fresh batch state for currents.
            executionStringBuilder.Clear();
            executionStringBuilder.Append(insertStatementsTemplate);
            executionQueryCounter = 0;
            insertParameters = new Parameters();

            // For each current, unions users from its category-completing and cycle links.
            foreach (var current in currents)
            {
                var permissionsToInsert = new HashSet<Guid>();
                currentCategoriesCompletingsDict.TryGetValue(current.Id, out var categoryCompletingIds);
                if (categoryCompletingIds != null)
                    foreach (var categoryCompletingId in categoryCompletingIds)
                    {
                        if (cyclesCompletingWithCategoryPermissionsDict.TryGetValue(categoryCompletingId, out var categoryCompletingAccessors))
                            foreach (var userId in categoryCompletingAccessors)
                                permissionsToInsert.Add(userId);
                    }

                currentCyclesDict.TryGetValue(current.Id, out var cycleIds);
                if (cycleIds != null)
                    foreach (var cycleId in cycleIds)
                    {
                        if (cyclesWithCyclePermissionsDict.TryGetValue(cycleId, out var cycleAccessors))
                            foreach (var userId in cycleAccessors)
                                permissionsToInsert.Add(userId);
                    }

                // Owner excluded after the union.
                permissionsToInsert.Remove(current.OwnerId);

                foreach (var user in permissionsToInsert)
                {
                    // Rows for this phase carry the entity type 'Current'.
                    query = $"(@Id{executionQueryCounter}, @UserId{executionQueryCounter}, 'Current', " +
                        $"@EntityId{executionQueryCounter}, '63', '1', @Created{executionQueryCounter}, @Created{executionQueryCounter}),";
                    insertParameters.Add($"Id{executionQueryCounter}", Guid.NewGuid(), null);
                    insertParameters.Add($"UserId{executionQueryCounter}", user, null);
                    insertParameters.Add($"EntityId{executionQueryCounter}", current.Id, null);
                    insertParameters.Add($"Created{executionQueryCounter}", DateTime.UtcNow, null);
                    executionStringBuilder.Append(query);
                    // Flushes a full batch.
                    if (++executionQueryCounter % 100 == 99)
                    {
                        using (new MeasureExecutionTime("access.ExecuteCommand"))
                            access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);
                        executionStringBuilder.Clear();
                        executionStringBuilder.Append(insertStatementsTemplate);
                        insertParameters = new Parameters();
                    }
                }
            }
            // Sends the remaining current tuples, which ends the generation step.
            if (executionStringBuilder.Length > insertStatementsTemplate.Length)
                access.ExecuteCommand(executionStringBuilder.ToString(0, executionStringBuilder.Length - 1), insertParameters);

            Logger.LogDebug($"Done updating permissions for Currents");
        }
        /// <summary>
        /// Adds the Created column to the permission table. On SQL Server, running this a second
        /// time fails because the column already exists.
        /// </summary>
        private void AddPermissionCreatedTimestamps(Database.Access access)
        {
            // Because the column is NOT NULL with a default, SQL Server fills every existing row
            // with GETUTCDATE() evaluated at ALTER time.
            string query = $"ALTER TABLE [dbo].[permission] ADD Created DATETIME NOT NULL DEFAULT(GETUTCDATE())";

            access.ExecuteCommand(query);
        }
        /// <summary>
        /// Rewrites every ObservationZone permission as a new row with a fresh id, an empty OwnerId
        /// and PermissionId, the permission entity type "Series.Completing", and version 1. User,
        /// entity, access right and timestamp are copied from the source. The source rows are
        /// deleted before the new rows are inserted.
        /// </summary>
        private void RemoveInvalidPermissionsForObservationZones(Database.Access access)
        {
            // The command text is only an SQL comment, so sending it changes no data.
            string query = "-- remove invalid observation zone permissions";
            access.ExecuteCommand(query);
            // Loads all ObservationZone rows into memory first, because the delete below removes
            // them from the table.
            query = "SELECT [Id], [UserId], [EntityType], [EntityId], [AccessRight], [Version], [Timestamp]  " +
                "FROM [dbo].[permission] WHERE EntityType = 'ObservationZone'";
            access.Query(query);
            var observationZonePermissions = new List<OldPermission>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var oldPermission = new OldPermission
                    {
                        Id = (Guid)reader["Id"],
                        UserId = (Guid)reader["UserId"],
                        EntityType = reader["EntityType"] == DBNull.Value ? null : (string)reader["EntityType"],
                        EntityId = (Guid)reader["EntityId"],
                        AccessRight = (int)reader["AccessRight"],
                        Version = (int)reader["Version"],
                        Timestamp = (DateTime)reader["Timestamp"]
                    };
                    observationZonePermissions.Add(oldPermission);
                }
            }
            // From this point until the inserts finish, the rows exist only in
            // observationZonePermissions.
            access.ExecuteCommand("DELETE FROM [dbo].[permission] WHERE EntityType = 'ObservationZone'");

            // Each row is written back through AddPermission as its own INSERT, so N rows mean N
            // commands.
            foreach (var observationZonePermission in observationZonePermissions)
            {
                var updatedPermission = new NewPermission
                {
                    Id = Guid.NewGuid(),
                    OwnerId = Guid.Empty
                };
                updatedPermission.PermissionId = System.Guid.Empty;
                updatedPermission.PermissionEntityType = "Series.Completing";
                updatedPermission.UserId = observationZonePermission.UserId;
                // The EntityType is copied, so the new rows still carry 'ObservationZone' and
                // would be read, deleted and rewritten again if this step ran twice.
                updatedPermission.EntityType = observationZonePermission.EntityType;
                updatedPermission.EntityId = observationZonePermission.EntityId;
                updatedPermission.AccessRight = observationZonePermission.AccessRight;
                updatedPermission.Version = 1;
                updatedPermission.Timestamp = observationZonePermission.Timestamp;

                // Uses AddPermission's column list, which writes OwnerId, PermissionId and
                // PermissionEntityType but no Created column. That column does not exist yet at
                // this point in Run.
                AddPermission(access, updatedPermission);
            }
        }

        /// <summary>
        /// Inserts one permission row from a NewPermission, binding each property to a named
        /// parameter. Callers build the object fully before calling.
        /// </summary>
        private void AddPermission(Database.Access access, NewPermission permission)
        {
            string query = $"INSERT INTO [dbo].[permission] ([Id], [OwnerId], [PermissionId], [PermissionEntityType], [UserId], [EntityType], [EntityId], AccessRight, [Version], [Timestamp])" +
                     $"VALUES (@Id, @OwnerId, @PermissionId, @PermissionEntityType, @UserId, @EntityType , @EntityId, @AccessRight, @Version, @Timestamp)";
            var parameters = new Parameters();
            parameters.Add("Id", permission.Id, null);
            parameters.Add("OwnerId", permission.OwnerId, null);
            parameters.Add("PermissionId", permission.PermissionId, null);
            parameters.Add("PermissionEntityType", permission.PermissionEntityType, null);
            parameters.Add("UserId", permission.UserId, null);
            parameters.Add("EntityType", permission.EntityType, null);
            parameters.Add("EntityId", permission.EntityId, null);
            // AccessRight is bound as the integer read from the source row.
            parameters.Add("AccessRight", permission.AccessRight, null);
            parameters.Add("Version", permission.Version, null);
            // Sent as a "u" formatted string rather than a DateTime, so the database converts the
            // text into the Timestamp column's type.
            parameters.Add("Timestamp", permission.Timestamp.ToString("u"), null);

            access.ExecuteCommand(query, parameters);
        }
    }
}
