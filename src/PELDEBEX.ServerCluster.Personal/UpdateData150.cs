/*
 * Runs a one-time database upgrade: Run calls a fixed sequence of steps on one shared Access
 * object, and each step sends SQL through Access.ExecuteCommand or Access.Query. After a Query,
 * the rows are read from e.Connection.ADOReader inside a using block and copied into small private
 * row classes. Only after that are further commands sent, so no reader is still open when the next
 * command runs. The three reindexing steps give rows a per-task counter that starts again at zero.
 * MigrateTaskHistory rebuilds the Name columns of the task history tables from current task data.
 * The other steps load rows and then send one or two parameterized commands per row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal {
	/// <summary>
	/// Has no fields, so no state carries from one step to the next except what the steps write to
	/// the database.
	/// </summary>
	public class UpdateData150 : IUpdateData {

		/// <summary>
		/// The steps run one after another with no try/catch here, so an exception in any step
		/// stops every later step. A step that ran earlier keeps whatever it had already written
		/// before the failure.
		/// </summary>
		public void Run(PELDEBEX.ServerCluster.Database.Access access) {
			DeleteFacebookCalendars(access);
			ExecuteUpdateScript1(access);
			ExecuteUpdateScript2(access);
			ExecuteUpdateScript3(access);
			ExecuteUpdateScript4(access);
			ExecuteUpdateScript5(access);
			DeleteCustomFilters(access);
			ExecuteUpdateScript6(access);
			ReindexTaskAttachments(access);
			ReindexLinkedEntries(access);
			MigrateTaskAttributes(access);
			MigrateRelations(access);
			MigrateReminders(access);
			ReindexEntries(access);
			MigrateTaskHistory(access);
			ExecuteFinalScripts(access);
		}

		/// <summary>
		/// Sends a single command with no parameters, using the ExecuteCommand overload that takes
		/// only SQL.
		/// </summary>
		private void ExecuteUpdateScript6(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		private void
		DeleteCustomFilters(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = @"
DECLARE @Remove TABLE (Id UNIQUEIDENTIFIER)
INSERT INTO @Remove
SELECT cf.Id
FROM CustomFilter cf

DELETE
FROM CustomFilter
WHERE Id IN (SELECT Id FROM @Remove)
";
			e.ExecuteCommand(sql);
		}

		/// <summary>
		/// Works in three stages. It first sets reminder template types by list lead time. It then
		/// rewrites each task's history Name columns (status, priority, type, contacts,
		/// attachments, relations, lead times) one task at a time. Last, it fills any Name still
		/// NULL with a fixed token. Each task costs several round trips.
		/// </summary>
		private void
		MigrateTaskHistory(PELDEBEX.ServerCluster.Database.Access e) {
			// The UPDATE matches reminders whose list TimeBeforeStart lies in [1440, 2880): 1440
			// and 2879 match, 2880 does not. The rows read below come from the trailing SELECT
			// over Task.
			string sql = @"
UPDATE r SET
	r.ReminderTemplateType = 'task_reminder_1days'
FROM Reminder r
JOIN TaskCalendar tc ON tc.Id=r.CalendarId
JOIN Task t ON t.Id=tc.TaskId
JOIN TaskV2List tl ON tl.Id=t.ListId
WHERE tl.TimeBeforeStart >= 1440 AND tl.TimeBeforeStart < 2880

SELECT t.Id, t.StatusId, t.PriorityId, t.TypeId, t.IsRemoved
FROM Task t
";
			e.Query(sql, null, 30);

			// Each column is unboxed with a direct cast, so a DBNull in StatusId, PriorityId,
			// TypeId or IsRemoved throws InvalidCastException and aborts the step.
			var tremps = new List<TaskRemp>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var remp = new TaskRemp {
						Id = (Guid)reader["Id"],
						StatusId = (Guid)reader["StatusId"],
						PriorityId = (Guid)reader["PriorityId"],
						TypeId = (Guid)reader["TypeId"],
						IsRemoved = (bool)reader["IsRemoved"],
					};
					tremps.Add(remp);
				}
			}

			sql = @"
SELECT
	ts.Id, ts.Name, ts.IconIndex,
	ts.IsCompleted, ts.IsDefault, ts.OrderIndex
FROM TaskState ts
ORDER BY ts.OrderIndex
";
			e.Query(sql, null, 30);

			// Keyed by Id for the per-task lookups below; Dictionary.Add throws if the query
			// returns the same Id twice.
			var statuses = new Dictionary<Guid, TaskStatus>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var status = new TaskStatus {
						Id = (Guid)reader["Id"],
						Name = reader["Name"] is DBNull ? null : (string)reader["Name"],
						IconIndex = (int)reader["IconIndex"],
						IsCompleted = (bool)reader["IsCompleted"],
						IsDefault = (bool)reader["IsDefault"],
						OrderIndex = (int)reader["OrderIndex"],
					};
					statuses.Add(status.Id, status);
				}
			}

			sql = @"
SELECT
	tp.Id, tp.Name, tp.IconIndex,
	tp.IsDefault, tp.OrderIndex
FROM TaskPriority tp
ORDER BY tp.OrderIndex
";
			e.Query(sql, null, 30);

			var priorities = new Dictionary<Guid, TaskPriority>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var priority = new TaskPriority {
						Id = (Guid)reader["Id"],
						Name = reader["Name"] is DBNull ? null : (string)reader["Name"],
						IconIndex = (int)reader["IconIndex"],
						IsDefault = (bool)reader["IsDefault"],
						OrderIndex = (int)reader["OrderIndex"],
					};
					priorities.Add(priority.Id, priority);
				}
			}

			sql = @"
SELECT
	tt.Id, tt.Name, tt.IsDefault, tt.OrderIndex
FROM TaskType tt
ORDER BY tt.OrderIndex
";
			e.Query(sql, null, 30);

			var types = new Dictionary<Guid, TaskType>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var type = new TaskType {
						Id = (Guid)reader["Id"],
						Name = reader["Name"] is DBNull ? null : (string)reader["Name"],
						IsDefault = (bool)reader["IsDefault"],
						OrderIndex = (int)reader["OrderIndex"],
					};
					types.Add(type.Id, type);
				}
			}

			// Add status/priority/type to remps
			foreach (var remp in tremps) {
				// The indexer throws KeyNotFoundException if a task points at a status Id that is
				// not in TaskState. The same holds for priorities and types just below, so every
				// task's three Ids must resolve.
				var status = statuses[remp.StatusId];
				// The status fields go in as format arguments, with the booleans lowered to
				// "true"/"false" by ToString().ToLower().
				var fStatus = string.Format("",
					status.Name, status.IconIndex, status.IsCompleted.ToString().ToLower(),
					status.IsDefault.ToString().ToLower(), status.OrderIndex, status.Id
				);

				var priority = priorities[remp.PriorityId];
				var fPriority = string.Format("",
					priority.Name, priority.IconIndex,
					priority.IsDefault.ToString().ToLower(), priority.OrderIndex, priority.Id
				);

				var type = types[remp.TypeId];
				var fType = string.Format("",
					type.Name, type.IsDefault.ToString().ToLower(), type.OrderIndex, type.Id
				);

				// The three statements share @PId and overwrite Name on every history row of this
				// task. @PAttributes carries the status text, @PDescription the priority text and
				// @PDescription2 the type text.
				sql = @"
UPDATE TaskHistoryStatus SET
	Name = @PAttributes
WHERE TaskId = @PId

UPDATE TaskHistoryPriority SET
	Name = @PDescription
WHERE TaskId = @PId

UPDATE TaskHistoryType SET
	Name = @PDescription2
WHERE TaskId = @PId
";
				// A fresh Parameters object is built for each command, so values from one
				// statement never leak into the next.
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PAttributes", fStatus);
				parameters.Add("@PDescription", fPriority);
				parameters.Add("@PDescription2", fType);
				parameters.Add("@PId", remp.Id);
				e.ExecuteCommand(sql, parameters, 30);

				// CONTACT

				sql = @"
SELECT Id, UserId, FullName FROM TaskContact
WHERE TaskId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", remp.Id);
				e.Query(sql, parameters, 30);

				// The contacts are copied into a list before the next command runs, so this reader
				// is disposed first.
				var contacts = new List<Contact>();
				using (var reader = e.Connection.ADOReader) {
					while (reader.Read()) {
						var contact = new Contact {
							Id = (Guid)reader["Id"],
							UserId = (Guid)reader["UserId"],
							FullName = reader["FullName"] is DBNull ? null : (string)reader["FullName"],
						};
						contacts.Add(contact);
					}
				}

				// Builds a brace-wrapped, comma-joined list. With items A and B the builder goes
				// "{A,B," then "{A,B" then "{A,B}". With no contacts the result is "{}".
				var sb = new StringBuilder();
				sb.Append("{");
				foreach (var contact in contacts) {
					var fContact = string.Format("", contact.UserId, contact.FullName);
					sb.Append(fContact + ",");
				}
				// The length is tested against 1 because "{" is already in the builder. Removing
				// the last character when no item was added would delete the opening brace.
				if (sb.Length > 1) {
					sb.Remove(sb.Length - 1, 1);
				}
				sb.Append("}");
				sql = @"
UPDATE TaskHistoryContact SET
	Name = @PName
WHERE TaskId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PName", sb.ToString());
				parameters.Add("@PId", remp.Id);
				e.ExecuteCommand(sql, parameters, 30);

				// ATTACHMENT

				sql = @"
SELECT Id, BinaryFileId, Name
FROM TaskAttachment
WHERE TaskId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", remp.Id);
				e.Query(sql, parameters, 30);

				// Same read-then-join pattern as the contacts, built from each attachment's
				// BinaryFileId and Name.
				var attachments = new List<Attachment>();
				using (var reader = e.Connection.ADOReader) {
					while (reader.Read()) {
						var attachment = new Attachment {
							Id = (Guid)reader["Id"],
							BinaryFileId = (Guid)reader["BinaryFileId"],
							Name = reader["Name"] is DBNull ? null : (string)reader["Name"],
						};
						attachments.Add(attachment);
					}
				}

				sb = new StringBuilder();
				sb.Append("{");
				foreach (var attachment in attachments) {
					var fAttachment = string.Format("", attachment.BinaryFileId, attachment.Name);
					sb.Append(fAttachment + ",");
				}
				if (sb.Length > 1) {
					sb.Remove(sb.Length - 1, 1);
				}
				sb.Append("}");
				sql = @"
UPDATE TaskHistoryAttachment SET
	Name = @PName
WHERE TaskId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PName", sb.ToString());
				parameters.Add("@PId", remp.Id);
				e.ExecuteCommand(sql, parameters, 30);

				// RIGHT

				sql = @"
SELECT Id, RightEntityType, RightEntityId
FROM Relation
WHERE LeftEntityType = 'task' AND LeftEntityId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", remp.Id);
				e.Query(sql, parameters, 30);

				var relations = new List<TaskRelation>();
				using (var reader = e.Connection.ADOReader) {
					while (reader.Read()) {
						var relation = new TaskRelation {
							Id = (Guid)reader["Id"],
							EntityType = reader["RightEntityType"] is DBNull ? null : (string)reader["RightEntityType"],
							EntityId = (Guid)reader["RightEntityId"],
						};
						relations.Add(relation);
					}
				}

				sb = new StringBuilder();
				sb.Append("{");
				// The branches are tested in order and the first match wins. A relation whose type
				// matches no branch adds nothing to the list.
				foreach (var relation in relations) {
					if (StringUtils.EqualsInvariant(relation.EntityType, "")) {
						// The lookup helpers send their own Query. That is possible here because
						// the relation rows were already copied and their reader disposed.
						var userName = GetUserFullNameById(e, relation.EntityId);
						var rUser = string.Format("", userName, relation.EntityId);
						sb.Append(rUser + ",");
					}
					else if (StringUtils.EqualsInvariant(relation.EntityType, "")) {
						var fileName = GetFileNameById(e, relation.EntityId);
						var rFile = string.Format("", fileName, relation.EntityId);
						sb.Append(rFile + ",");
					}
					else if (StringUtils.EqualsInvariant(relation.EntityType, "")) {
						var taskTitle = GetTaskTitleById(e, relation.EntityId);
						var rTask = string.Format("", taskTitle, relation.EntityId);
						sb.Append(rTask + ",");
					}
				}
				if (sb.Length > 1) {
					sb.Remove(sb.Length - 1, 1);
				}
				sb.Append("}");
				sql = @"
UPDATE TaskHistoryRight SET
	Name = @PName
WHERE TaskId = @PId
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PName", sb.ToString());
				parameters.Add("@PId", remp.Id);
				e.ExecuteCommand(sql, parameters, 30);

				// TIME BEFORE START

				sql = @"
SELECT tl.TimeBeforeStart
FROM TaskV2List tl
WHERE tl.Id = (SELECT ListId FROM Task t WHERE t.Id = @PId)
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", remp.Id);
				e.Query(sql, parameters, 30);

				// The loop keeps only the last row read. If the task's list yields no row,
				// reminderInfo stays null and no TimeBeforeStart history update is sent.
				ReminderInfo reminderInfo = null;
				using (var reader = e.Connection.ADOReader) {
					while (reader.Read()) {
						reminderInfo = new ReminderInfo {
							Id = (Guid)reader["Id"],
							ReminderTemplateType = reader[""] is DBNull ? null : (string)reader[""],
							TimeBeforeStart = (int)reader["TimeBeforeStart"],
						};
					}
				}
				if (reminderInfo != null) {
					var tbs = string.Format("", reminderInfo.TimeBeforeStart);
					sql = @"
UPDATE TaskHistoryTimeBeforeStart SET
	Name = @PName
WHERE TaskId = @PId
";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", remp.Id);
					parameters.Add("@PName", tbs);
					e.ExecuteCommand(sql, parameters, 30);
				}

				// TIME BEFORE END

				sql = @"
SELECT tl.TimeEndBeforeDue
FROM TaskV2List tl
WHERE tl.Id = (SELECT ListId FROM Task t WHERE t.Id = @PId)
";
				parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", remp.Id);
				e.Query(sql, parameters, 30);

				// Reset so that a value from the start-time read above cannot be written into the
				// end-time history.
				reminderInfo = null;
				using (var reader = e.Connection.ADOReader) {
					while (reader.Read()) {
						reminderInfo = new ReminderInfo {
							Id = (Guid)reader["Id"],
							ReminderTemplateType = reader[""] is DBNull ? null : (string)reader[""],
							TimeBeforeStart = (int)reader["TimeBeforeStart"],
						};
					}
				}
				if (reminderInfo != null) {
					var tbe = string.Format("", reminderInfo.TimeBeforeStart);
					sql = @"
UPDATE TaskHistoryTimeBeforeEnd SET
	Name = @PName
WHERE TaskId = @PId
";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", remp.Id);
					parameters.Add("@PName", tbe);
					e.ExecuteCommand(sql, parameters, 30);
				}

				// REMOVED TABLE ENTRIES

				if (remp.IsRemoved) {
					sql = @"
DELETE FROM TaskRemovedHistoryTitle
WHERE TaskId = @PId
";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", remp.Id);
					e.ExecuteCommand(sql, parameters, 30);
				}
			}

			// After the per-task pass, the NULL Names left behind (for example on history rows of
			// tasks whose updates wrote nothing) are replaced. Title, description and location get
			// '[null]', and the other tables get the tokens below.
			sql = @"
UPDATE TaskHistoryTitle
SET
	Name = '[null]'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);

			sql = @"
UPDATE TaskHistoryDescription
SET
	Name = '[null]'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);

			sql = @"
UPDATE TaskHistoryLocation
SET
	Name = '[null]'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);


			sql = @"
UPDATE TaskHistoryType SET
	Name = 'common_type_none'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);


			sql = @"
UPDATE TaskHistoryStatus SET
	Name = 'task_status_none'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);


			sql = @"
UPDATE TaskHistoryPriority SET
	Name = 'task_priority_normal'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);

			sql = @"
UPDATE TaskHistoryContact SET
	Name = '{}'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);

			sql = @"
UPDATE TaskHistoryAttachment SET
	Name = '[]'
WHERE Name IS NULL
";
			e.ExecuteCommand(sql);
		}

		/// <summary>
		/// Returns the first string column of the first row, or string.Empty when the query returns
		/// no rows.
		/// </summary>
		private string GetTaskTitleById(PELDEBEX.ServerCluster.Database.Access e, Guid id) {
			string sql = "";
			var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
			parameters.Add("@PId", id);
			e.Query(sql, parameters, 30);
			var titles = PELDEBEX.ServerCluster.Database.DataBroker.LoadList<string>(e);
			if (titles.Count == 0) {
				return string.Empty;
			}
			return titles[0];
		}

		/// <summary>
		/// Same pattern as GetTaskTitleById: the first value, or string.Empty when no row comes
		/// back.
		/// </summary>
		private string GetFileNameById(PELDEBEX.ServerCluster.Database.Access e, Guid id) {
			string sql = "";
			var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
			parameters.Add("@PId", id);
			e.Query(sql, parameters, 30);
			var names = PELDEBEX.ServerCluster.Database.DataBroker.LoadList<string>(e);
			if (names.Count == 0) {
				return string.Empty;
			}
			return names[0];
		}

		/// <summary>
		/// Reads the name parts of the last row returned and joins the non-blank parts with one
		/// space. "Ann" and "Lee" give "Ann Lee", a blank first name with "Lee" gives "Lee", and no
		/// row gives string.Empty.
		/// </summary>
		private string GetUserFullNameById(PELDEBEX.ServerCluster.Database.Access e, Guid id) {
			string sql = "";
			var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
			parameters.Add("@PId", id);
			e.Query(sql, parameters, 30);

			PersonName person = null;
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					person = new PersonName {
						FirstName = reader[""] is DBNull ? null : (string)reader[""],
						LastName = reader[""] is DBNull ? null : (string)reader[""],
					};
				}
			}
			if (person != null) {
				var sb = new StringBuilder();
				// Whitespace-only parts are treated like null, so they never add stray spaces.
				if (!string.IsNullOrWhiteSpace(person.FirstName)) {
					sb.Append(person.FirstName);
				}
				if (!string.IsNullOrWhiteSpace(person.LastName)) {
					// The space is added only when a first name is already in the builder, so a
					// lone last name has no leading space.
					if (sb.Length != 0) {
						sb.Append(' ');
					}
					sb.Append(person.LastName);
				}
				return sb.ToString();
			}
			return string.Empty;
		}

		private void ExecuteUpdateScript5(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		/// <summary>
		/// Gives each loaded row a ReferenceId that counts from 0 within a run of consecutive rows
		/// with the same TaskId. For tasks A, A, B, A the values are 0, 1, 0, 0. Numbering depends
		/// on the query returning each task's rows next to each other.
		/// </summary>
		private void ReindexEntries(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.Query(sql, null, 30);

			var ids = new List<TaskEntry>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var id = new TaskEntry {
						Id = (Guid)reader["Id"],
						TaskId = (Guid)reader["TaskId"],
					};
					ids.Add(id);
				}
			}

			var refId = 0;
			var curTask = Guid.Empty;

			foreach (var id in ids) {
				// On the first row curTask is Guid.Empty, so the counter starts at 0. A row whose
				// own TaskId is Guid.Empty also resets the counter, so such rows all get 0.
				if (curTask == Guid.Empty || curTask != id.TaskId) {
					refId = 0;
				}
				else {
					++refId;
				}
				curTask = id.TaskId;

				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PReferenceId", refId);
				parameters.Add("@PId", id.Id);
				e.ExecuteCommand(sql, parameters, 30);
			}
		}

		private void
		ReindexTaskAttachments(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = @"
DECLARE @Remove TABLE (Id UNIQUEIDENTIFIER)
INSERT INTO @Remove
SELECT ta.Id
FROM TaskAttachment ta

SELECT ta.Id, ta.TaskId
FROM TaskAttachment ta
JOIN @Remove r ON r.Id=ta.Id
";
			e.Query(sql, null, 30);

			var ids = new List<TaskAttachment>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var id = new TaskAttachment {
						Id = (Guid)reader["Id"],
						TaskId = (Guid)reader["TaskId"],
					};
					ids.Add(id);
				}
			}

			var refId = 0;
			var curTask = Guid.Empty;

			// Same run-based counter as ReindexEntries: it restarts at 0 whenever TaskId changes
			// from the previous row.
			foreach (var id in ids) {
				if (curTask == Guid.Empty || curTask != id.TaskId) {
					refId = 0;
				}
				else {
					++refId;
				}
				curTask = id.TaskId;

				// Sends one UPDATE per attachment, so the cost grows with the number of
				// attachments.
				sql = @"
UPDATE TaskAttachment SET
	ReferenceId = @PReferenceId
WHERE Id = @PId
";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PReferenceId", refId);
				parameters.Add("@PId", id.Id);
				e.ExecuteCommand(sql, parameters, 30);
			}
		}

		/// <summary>
		/// Sends seven commands in a fixed order with no parameters; a failure in one skips the
		/// rest.
		/// </summary>
		private void ExecuteFinalScripts(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
			sql = "";
			e.ExecuteCommand(sql);
		}

		private void ExecuteUpdateScript4(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		private void ExecuteUpdateScript3(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		private void ExecuteUpdateScript2(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		private void ExecuteUpdateScript1(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.ExecuteCommand(sql);
		}

		/// <summary>
		/// Loads all reminder rows, then sends one parameterized command per reminder. A second
		/// command is sent for the same Id when the reminder is removed or already notified.
		/// </summary>
		private void MigrateReminders(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.Query(sql, null, 30);

			var reminders = new List<ReminderRow>();
			using (var reader = e.Connection.ADOReader) {
				// The bool, int, Guid and DateTime columns are unboxed directly, so a DBNull in
				// any of them throws and stops the step before any reminder is written.
				while (reader.Read()) {
					var reminder = new ReminderRow {
						Id = (Guid)reader["Id"],
						ReminderType = reader[""] is DBNull ? null : (string)reader[""],
						TimeBeforeStart = (int)reader["TimeBeforeStart"],
						Notified = (bool)reader[""],
						Type = (int)reader[""],
						CalendarId = (Guid)reader[""],
						IsRemoved = (bool)reader["IsRemoved"],
						Timestamp = (DateTime)reader[""],
					};
					reminders.Add(reminder);
				}
			}

			foreach (var reminder in reminders) {
				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PId", reminder.Id);
				parameters.Add("", reminder.CalendarId);
				parameters.Add("", reminder.TimeBeforeStart);
				parameters.Add("@PDescription2", reminder.ReminderType);
				parameters.Add("", reminder.Timestamp.ToString(""));
				e.ExecuteCommand(sql, parameters, 30);

				// Either flag is enough to trigger the second command; a reminder that is neither
				// removed nor notified gets only the first.
				if (reminder.IsRemoved || reminder.Notified) {
					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", reminder.Id);
					e.ExecuteCommand(sql, parameters, 30);
				}
			}
		}

		/// <summary>
		/// Loads all relation rows, then sends commands for each by LeftType. Each branch passes
		/// the relation Id, right id, left id and formatted timestamp, and sends a follow-up
		/// command when the relation is removed. Rows matching no branch are skipped.
		/// </summary>
		private void MigrateRelations(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.Query(sql, null, 30);

			var relations = new List<RelationRow>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var relation = new RelationRow {
						Id = (Guid)reader["Id"],
						LeftId = (Guid)reader[""],
						LeftType = reader[""] is DBNull ? null : (string)reader[""],
						RightId = (Guid)reader[""],
						RightType = reader[""] is DBNull ? null : (string)reader[""],
						IsRemoved = (bool)reader["IsRemoved"],
						Timestamp = (DateTime)reader[""],
					};
					relations.Add(relation);
				}
			}

			foreach (var relation in relations) {
				// The branches are checked in order, and only the first one whose literal matches
				// LeftType runs for a relation.
				if (StringUtils.EqualsInvariant(relation.LeftType, "")) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", relation.Id);
					parameters.Add("", relation.RightId);
					parameters.Add("", relation.LeftId);
					parameters.Add("", relation.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					if (relation.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", relation.Id);
						e.ExecuteCommand(sql, parameters, 30);
					}
				}
				else if (StringUtils.EqualsInvariant(relation.LeftType, "")) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", relation.Id);
					parameters.Add("", relation.RightId);
					parameters.Add("", relation.LeftId);
					parameters.Add("", relation.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					if (relation.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", relation.Id);
						e.ExecuteCommand(sql, parameters, 30);
					}
				}
				else if (StringUtils.EqualsInvariant(relation.LeftType, "")) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", relation.Id);
					parameters.Add("", relation.RightId);
					parameters.Add("", relation.LeftId);
					parameters.Add("", relation.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					if (relation.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", relation.Id);
						e.ExecuteCommand(sql, parameters, 30);
					}
				}
			}
		}

		private void MigrateTaskAttributes(PELDEBEX.ServerCluster.Database.Access e) {
			// LIKE '[1-9]%' matches WorkingTimeDone text whose first character is a digit from 1
			// to 9: '15' matches, '0' and '05' do not.
			var sql = @"
DECLARE @PLANS TABLE (CalendarId UNIQUEIDENTIFIER, Timestamp DATETIME, IsDone BIT, IsRemoved BIT, Done BIT)
INSERT INTO @PLANS
SELECT ce.Id AS CalendarId, ce.Timestamp AS Timestamp, ce.IsDone AS IsDone, ce.IsRemoved AS IsRemoved, 0 AS Done
FROM CalendarEvent AS ce
WHERE ce.IsDone=1 OR ce.WorkingTimeDone LIKE '[1-9]%'

DECLARE @EXPS TABLE (CalendarId UNIQUEIDENTIFIER, Timestamp DATETIME, IsRemoved BIT, Done BIT)
INSERT INTO @EXPS
SELECT cre.Id AS CalendarId, cre.Timestamp AS Timestamp, cre.IsRemoved AS IsRemoved, ce.IsDone AS Done
FROM CalendarEvent AS ce, CalendarRepeatedEvent AS cre
WHERE ce.IsDone=1 OR ce.WorkingTimeDone LIKE '[1-9]%'

DECLARE @ERPS TABLE (CalendarId UNIQUEIDENTIFIER, Timestamp DATETIME, IsRemoved BIT, Done BIT)
INSERT INTO @ERPS
SELECT cer.Id AS CalendarID, ce.Timestamp AS Timestamp, ce.IsRemoved AS IsRemoved, 0 AS Done
FROM CalendarEventRepresentative AS cer
JOIN CalendarEvent AS ce ON ce.Id=cer.CalendarId

INSERT INTO PersonalTraining
(Id, CalendarId, Timestamp, IsDone, IsRemoved)
SELECT NEWID(), CalendarId, Timestamp, '0' AS IsDone, '1' AS IsRemoved
FROM @ERPS

INSERT INTO PersonalTraining
(Id, CalendarId, Timestamp, IsDone, IsRemoved)
SELECT NEWID(), CalendarId, Timestamp, Done AS IsDone, IsRemoved
FROM @EXPS

INSERT INTO PersonalTraining
(Id, CalendarId, Timestamp, IsDone, IsRemoved)
SELECT NEWID(), CalendarId, Timestamp, IsDone, IsRemoved
FROM @PLANS
";
			e.Query(sql, null, 30);

			var attributes = new List<TaskAttribute>();
			var unnamedTypeIds = new List<Guid>();
			var unnamedPriorityIds = new List<Guid>();
			var unnamedStatusIds = new List<Guid>();

			// Rows with a NULL Name are only sorted by type code into the three unnamed lists, and
			// codes other than 1, 2 or 3 are dropped. Rows with a Name become TaskAttribute
			// objects.
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					if (reader["Name"] is DBNull) {
						if ((int)reader[""] == 1) {
							unnamedPriorityIds.Add((Guid)reader["Id"]);
						}
						else if ((int)reader[""] == 2) {
							unnamedStatusIds.Add((Guid)reader["Id"]);
						}
						else if ((int)reader[""] == 3) {
							unnamedTypeIds.Add((Guid)reader["Id"]);
						}
					}
					else {
						var attribute = new TaskAttribute {
							Id = (Guid)reader["Id"],
							Type = (int)reader[""],
							Name = (string)reader["Name"],
							IconIndex = (int)reader["IconIndex"],
							IsDefault = (bool)reader["IsDefault"],
							IsCompleted = (bool)reader["IsCompleted"],
							IsRemoved = (bool)reader["IsRemoved"],
							Timestamp = (DateTime)reader[""],
						};
						attributes.Add(attribute);
					}
				}
			}

			// One ReferenceId counter, first-seen Id and default flag for each kind. The counter
			// is not advanced for rows that reach a continue, so the kept rows are numbered
			// without gaps.
			var priorityIndex = 0;
			var statusIndex = 0;
			var typeIndex = 0;
			var firstPriorityId = Guid.Empty;
			var firstStatusId = Guid.Empty;
			var firstTypeId = Guid.Empty;
			var hasDefaultPriority = false;
			var hasDefaultStatus = false;
			var hasDefaultType = false;

			// At most one live default is kept per kind: once hasDefaultPriority is set, later
			// attributes have IsDefault cleared before they are written. Removed attributes never
			// set the flag, so a removed default does not stop a later live one from staying
			// default.
			foreach (var attribute in attributes) {
				if (attribute.Type == 1) {
					// Records the first priority seen, whether removed or not; it is used below
					// when no live default exists.
					if (firstPriorityId == Guid.Empty) {
						firstPriorityId = attribute.Id;
					}
					if (hasDefaultPriority) {
						attribute.IsDefault = false;
					}
					if (!attribute.IsRemoved) {
						hasDefaultPriority |= attribute.IsDefault;
					}

					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", attribute.Id);
					parameters.Add("", attribute.Name);
					parameters.Add("", attribute.IconIndex);
					parameters.Add("", attribute.IsDefault);
					parameters.Add("@PReferenceId", priorityIndex);
					parameters.Add("", attribute.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					// For a removed attribute, the first integer returned decides what happens. A
					// zero sends a command and skips the increment. Otherwise a default sends
					// another command and also skips. With P1 kept, P2 removed with a zero result,
					// and P3 kept, the written ReferenceIds are 0, 1 and 1, and 1 ends up shared
					// only by kept rows.
					if (attribute.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", attribute.Id);
						e.Query(sql, parameters, 30);
						// Indexing [0] throws if the query returns no rows, so this query must
						// return exactly one value.
						if (PELDEBEX.ServerCluster.Database.DataBroker.LoadList<int>(e)[0] == 0) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
						if (attribute.IsDefault) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
					}
					++priorityIndex;
				}
				else if (attribute.Type == 2) {
					if (firstStatusId == Guid.Empty) {
						firstStatusId = attribute.Id;
					}
					if (hasDefaultStatus) {
						attribute.IsDefault = false;
					}
					if (!attribute.IsRemoved) {
						hasDefaultStatus |= attribute.IsDefault;
					}

					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", attribute.Id);
					parameters.Add("", attribute.Name);
					parameters.Add("", attribute.IconIndex);
					parameters.Add("", attribute.IsDefault);
					parameters.Add("", attribute.IsCompleted);
					parameters.Add("@PReferenceId", statusIndex);
					parameters.Add("", attribute.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					if (attribute.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", attribute.Id);
						e.Query(sql, parameters, 30);
						if (PELDEBEX.ServerCluster.Database.DataBroker.LoadList<int>(e)[0] == 0) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
						// Statuses also take this branch when IsCompleted is set, not only when
						// IsDefault is set.
						if (attribute.IsDefault || attribute.IsCompleted) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
					}
					++statusIndex;
				}
				else if (attribute.Type == 3) {
					if (firstTypeId == Guid.Empty) {
						firstTypeId = attribute.Id;
					}
					if (hasDefaultType) {
						attribute.IsDefault = false;
					}
					if (!attribute.IsRemoved) {
						hasDefaultType |= attribute.IsDefault;
					}

					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", attribute.Id);
					parameters.Add("", attribute.Name);
					parameters.Add("", attribute.IsDefault);
					parameters.Add("@PReferenceId", typeIndex);
					parameters.Add("", attribute.Timestamp.ToString(""));
					e.ExecuteCommand(sql, parameters, 30);

					if (attribute.IsRemoved) {
						sql = "";
						parameters = new PELDEBEX.ServerCluster.Database.Parameters();
						parameters.Add("@PId", attribute.Id);
						e.Query(sql, parameters, 30);
						if (PELDEBEX.ServerCluster.Database.DataBroker.LoadList<int>(e)[0] == 0) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
						if (attribute.IsDefault) {
							sql = "";
							parameters = new PELDEBEX.ServerCluster.Database.Parameters();
							parameters.Add("@PId", attribute.Id);
							e.ExecuteCommand(sql, parameters, 30);
							continue;
						}
					}
					++typeIndex;
				}
			}

			var defaultTimestamp = "";

			// When no live default priority was found, four commands run if no priority existed at
			// all. Otherwise a single command runs with the first priority's Id. The status and
			// type blocks below follow the same rule.
			if (!hasDefaultPriority) {
				if (firstPriorityId == Guid.Empty) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);
				}
				else {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", firstPriorityId);
					e.ExecuteCommand(sql, parameters, 30);
				}
			}

			if (!hasDefaultStatus) {
				if (firstStatusId == Guid.Empty) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);
				}
				else {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", firstStatusId);
					e.ExecuteCommand(sql, parameters, 30);
				}
			}

			if (!hasDefaultType) {
				if (firstTypeId == Guid.Empty) {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);

					sql = "";
					parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("", defaultTimestamp);
					e.ExecuteCommand(sql, parameters, 30);
				}
				else {
					sql = "";
					var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
					parameters.Add("@PId", firstTypeId);
					e.ExecuteCommand(sql, parameters, 30);
				}
			}

			// The unnamed rows collected earlier are handled only after all named attributes and
			// defaults, with one command per Id.
			foreach (var id in unnamedPriorityIds) {
				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("", id);
				e.ExecuteCommand(sql, parameters, 30);
			}

			foreach (var id in unnamedStatusIds) {
				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("", id);
				e.ExecuteCommand(sql, parameters, 30);
			}

			foreach (var id in unnamedTypeIds) {
				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("", id);
				e.ExecuteCommand(sql, parameters, 30);
			}
		}

		/// <summary>
		/// Same run-based ReferenceId numbering as ReindexEntries, applied to the rows of this
		/// query.
		/// </summary>
		private void ReindexLinkedEntries(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.Query(sql, null, 30);

			var ids = new List<TaskLink>();
			using (var reader = e.Connection.ADOReader) {
				while (reader.Read()) {
					var id = new TaskLink {
						Id = (Guid)reader["Id"],
						TaskId = (Guid)reader["TaskId"],
					};
					ids.Add(id);
				}
			}

			var refId = 0;
			var curTask = Guid.Empty;

			foreach (var id in ids) {
				if (curTask == Guid.Empty || curTask != id.TaskId) {
					refId = 0;
				}
				else {
					++refId;
				}
				curTask = id.TaskId;

				sql = "";
				var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
				parameters.Add("@PReferenceId", refId);
				parameters.Add("", id.Id);
				e.ExecuteCommand(sql, parameters, 30);
			}
		}

		/// <summary>
		/// Loads a list of Guids and returns without sending anything when the list is empty.
		/// </summary>
		private void DeleteFacebookCalendars(PELDEBEX.ServerCluster.Database.Access e) {
			string sql = "";
			e.Query(sql, null, 30);
			var ids = PELDEBEX.ServerCluster.Database.DataBroker.LoadList<Guid>(e);
			if (ids.Count == 0) {
				return;
			}

			// Each id is appended through its own format, and the last character of the joined
			// text is then dropped. The same text is spliced into all six commands below, so they
			// run against the same id set.
			var sb = new StringBuilder();
			foreach (var id in ids) {
				sb.Append(string.Format("", id));
			}
			if (sb.Length > 0) {
				sb.Remove(sb.Length - 1, 1);
			}

			// The six commands run in sequence with the ids placed in the SQL text itself rather
			// than passed as parameters.
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
			sql = string.Format("", sb);
			e.ExecuteCommand(sql);
		}

		/// <summary>
		/// Holds the name parts of one row for GetUserFullNameById; either part may be null.
		/// </summary>
		private class PersonName {
			public string FirstName { get; set; }
			public string LastName { get; set; }
		}

		/// <summary>
		/// The right-hand side of a relation whose left side is the current task; EntityType picks
		/// the name lookup used.
		/// </summary>
		private class TaskRelation {
			public Guid Id { get; set; }
			public string EntityType { get; set; }
			public Guid EntityId { get; set; }
		}

		/// <summary>
		/// Used for both the start-time and end-time reads in MigrateTaskHistory; only
		/// TimeBeforeStart is written out.
		/// </summary>
		private class ReminderInfo {
			public Guid Id { get; set; }
			public string ReminderTemplateType { get; set; }
			public int TimeBeforeStart { get; set; }
		}

		/// <summary>
		/// One attachment row for the per-task attachment list; Name may be null.
		/// </summary>
		private class Attachment {
			public Guid Id { get; set; }
			public Guid BinaryFileId { get; set; }
			public string Name { get; set; }
		}

		/// <summary>
		/// One contact row for the per-task contact list; FullName may be null.
		/// </summary>
		private class Contact {
			public Guid Id { get; set; }
			public Guid UserId { get; set; }
			public string FullName { get; set; }
		}

		/// <summary>
		/// A TaskType lookup entry keyed by Id; it supplies the fields of the type history text.
		/// </summary>
		private class TaskType {
			public Guid Id { get; set; }
			public string Name { get; set; }
			public bool IsDefault { get; set; }
			public int OrderIndex { get; set; }
		}

		/// <summary>
		/// A TaskPriority lookup entry keyed by Id; it supplies the fields of the priority history
		/// text.
		/// </summary>
		private class TaskPriority {
			public Guid Id { get; set; }
			public string Name { get; set; }
			public int IconIndex { get; set; }
			public bool IsDefault { get; set; }
			public int OrderIndex { get; set; }
		}

		/// <summary>
		/// A TaskState lookup entry keyed by Id; it supplies the fields of the status history text.
		/// </summary>
		private class TaskStatus {
			public Guid Id { get; set; }
			public string Name { get; set; }
			public int IconIndex { get; set; }
			public bool IsCompleted { get; set; }
			public bool IsDefault { get; set; }
			public int OrderIndex { get; set; }
		}

		/// <summary>
		/// One task as read in MigrateTaskHistory. Its three Ids must exist in the lookup
		/// dictionaries, and IsRemoved decides whether its removed-title history rows are deleted.
		/// </summary>
		private class TaskRemp {
			public Guid Id { get; set; }
			public Guid StatusId { get; set; }
			public Guid PriorityId { get; set; }
			public Guid TypeId { get; set; }
			public bool IsRemoved { get; set; }
		}

		/// <summary>
		/// One reminder row for MigrateReminders; IsRemoved or Notified triggers the second
		/// command.
		/// </summary>
		private class ReminderRow {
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
		/// One relation row for MigrateRelations; LeftType picks the branch that handles it.
		/// </summary>
		private class RelationRow {
			public Guid Id { get; set; }
			public string LeftType { get; set; }
			public Guid LeftId { get; set; }
			public string RightType { get; set; }
			public Guid RightId { get; set; }
			public bool IsRemoved { get; set; }
			public DateTime Timestamp { get; set; }
		}

		/// <summary>
		/// One named attribute row. IsDefault is mutable because the loop clears it once a live
		/// default of the same kind has been seen.
		/// </summary>
		private class TaskAttribute {
			public Guid Id { get; set; }
			public int Type { get; set; }
			public string Name { get; set; }
			public int IconIndex { get; set; }
			public bool IsDefault { get; set; }
			public bool IsCompleted { get; set; }
			public bool IsRemoved { get; set; }
			public DateTime Timestamp { get; set; }
		}

		/// <summary>
		/// An (Id, TaskId) pair; the list order determines the ReferenceId that ReindexEntries
		/// assigns.
		/// </summary>
		private class TaskEntry {
			public Guid Id { get; set; }
			public Guid TaskId { get; set; }
		}

		/// <summary>
		/// An (Id, TaskId) pair for ReindexTaskAttachments, numbered in the order the rows are
		/// read.
		/// </summary>
		private class TaskAttachment {
			public Guid Id { get; set; }
			public Guid TaskId { get; set; }
		}

		/// <summary>
		/// An (Id, TaskId) pair for ReindexLinkedEntries, numbered in the order the rows are read.
		/// </summary>
		private class TaskLink {
			public Guid Id { get; set; }
			public Guid TaskId { get; set; }
		}
	}
}
