/*
 * Manages tasks and the rows that tie them to other records. It covers reading, creating, changing
 * and removing tasks, listing them by a related contact, company, project or opportunity, and
 * finding tasks whose reminders are due. Save and Update follow the same path: append a tracking
 * entry, write the task through the base service, store the extension row under the task's Id,
 * bring the link rows in line with the task's collections, and then rebuild sharing. For sharing,
 * the explicit per-user entries are written first, then RecreateSharing derives the sharing map
 * from them, so that order must be kept. Delete runs the other way: link and sharing rows go
 * first, then the task row, then its extension.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using Extension;
    using JetBrains.Annotations;
    using Object;
    using Permission;
    using Relation;
    using Entity;
    using global::Spring.Transaction.Interceptor;
    using Utils.Common;

    #endregion

    /// <summary>
    /// Layers task-specific link tables, extension data, sharing and reminders on the generic
    /// entity service. The members used below but not declared here (m_objectDao, m_queryService,
    /// m_dateTime, resources, LoadAllListView) come from outside this class.
    /// </summary>
    public class TaskService : EntityService<Task, TaskListView, TaskIndex>, ITaskService
    {
        /// <summary>
        /// Supplies TaskExtensionDao. Extension rows use the task's Id as their key, so loading,
        /// saving and deleting all look them up by task Id.
        /// </summary>
        private readonly IExtensionFactory m_extensionFactory;
        private readonly ITaskStatusDao m_taskStatusDao;
        private readonly ITaskToContactDao m_taskToContactDao;
        private readonly ITaskToCompanyDao m_taskToCompanyDao;
        private readonly ITaskToProjectDao m_taskToProjectDao;
        private readonly ITaskToCalendarDao m_taskToCalendarDao;
        private readonly ITaskToDocumentDao m_taskToDocumentDao;
        private readonly ITaskToEmailDao m_taskToEmailDao;
        private readonly ITaskToInvoiceDao m_taskToInvoiceDao;
        private readonly ITaskToNoteDao m_taskToNoteDao;
        private readonly IOpportunityToTaskDao m_opportunityToTaskDao;
        private readonly ITaskToPhoneDao m_taskToPhoneDao;
        /// <summary>
        /// Holds the derived per-user Write map for a task. RemoveAllPermissionsToEntity rebuilds
        /// it on every save and update.
        /// </summary>
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;
        private readonly IEntityRelationDao m_entityRelationDao;
        private readonly ISharedEntityDao m_sharedEntityDao;
        private readonly IContactDao m_contactDao;
        private readonly ICompanyDao m_companyDao;
        private readonly IProjectDao m_projectDao;
        /// <summary>
        /// Holds explicit per-user shares, filtered here by EntityType == nameof(Task). Get reads
        /// them into SharedToUsers, and CreateSharedToUsersMapping keeps them in step with that
        /// list.
        /// </summary>
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;
        private readonly ITaskReminderDao m_taskReminderDao;

        /// <summary>
        /// taskDao, indexDao, queryService and dateTime go to the base service. Every other
        /// dependency is only stored for the task-specific work below.
        /// </summary>
        public TaskService([NotNull] IExtensionFactory extensionFactory,
            [NotNull] ITaskDao taskDao, IIndexDao indexDao, IQueryService queryService, ITaskToContactDao taskToContactDao, ITaskToCompanyDao taskToCompanyDao, ITaskToProjectDao taskToProjectDao,
            IPrincipalSharingMapDao principalSharingMapDao, IEntityRelationDao entityRelationDao, ITaskStatusDao taskStatusDao, IDateTime dateTime,
            IOpportunityToTaskDao opportunityToTaskDao, IPrincipalObjectSharingDao principalObjectSharingDao, ISharedEntityDao sharedEntityDao, IContactDao contactDao, ICompanyDao companyDao,
            IProjectDao projectDao, ITaskToNoteDao taskToNoteDao, ITaskToCalendarDao taskToCalendarDao, ITaskToDocumentDao taskToDocumentDao, ITaskToEmailDao taskToEmailDao, ITaskToInvoiceDao taskToInvoiceDao,
            ITaskToPhoneDao taskToPhoneDao, ITaskReminderDao taskReminderDao)
            : base(taskDao, indexDao, queryService, dateTime)
        {
            m_extensionFactory = extensionFactory;
            m_taskToContactDao = taskToContactDao;
            m_taskToCompanyDao = taskToCompanyDao;
            m_taskToProjectDao = taskToProjectDao;
            m_principalSharingMapDao = principalSharingMapDao;
            m_entityRelationDao = entityRelationDao;
            m_taskStatusDao = taskStatusDao;
            m_opportunityToTaskDao = opportunityToTaskDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
            m_sharedEntityDao = sharedEntityDao;
            m_contactDao = contactDao;
            m_companyDao = companyDao;
            m_projectDao = projectDao;
            m_taskToNoteDao = taskToNoteDao;
            m_taskToCalendarDao = taskToCalendarDao;
            m_taskToDocumentDao = taskToDocumentDao;
            m_taskToEmailDao = taskToEmailDao;
            m_taskToInvoiceDao = taskToInvoiceDao;
            m_taskToPhoneDao = taskToPhoneDao;
            m_taskReminderDao = taskReminderDao;
        }

        #region Base Query

        /// <summary>
        /// Kept as an expression so the query provider can translate the projection.
        /// GetTaskStatusReport reuses it, so any new TaskListView field must be mapped here too or
        /// it stays at its default.
        /// </summary>
        protected override Expression<Func<Task, TaskListView>> EntityToListView()
        {
            return entity => new TaskListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Subject = entity.Subject,
                Description = entity.Description,
                StartDate = entity.StartDate,
                EndDate = entity.EndDate,
                PercentComplete = entity.PercentComplete,
                Status = entity.Status,
                Priority = entity.Priority,
                Type = entity.Type,
                CustomField1 = entity.CustomField1,
                CustomField2 = entity.CustomField2,
                CustomField3 = entity.CustomField3,
                Assignees = entity.Assignees,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }

        #endregion

        #region Base Service

        /// <summary>
        /// Returns null when the base lookup finds nothing. Otherwise it fills in the two parts the
        /// base load does not: the extension and the SharedToUsers list.
        /// </summary>
        public override Task Get(Guid id)
        {
            var task = base.Get(id);

            if (task == null)
            {
                return null;
            }

            task.Extension = m_extensionFactory.TaskExtensionDao.Load(task.Id);
            // Only the principal ids are kept. The access right and tag on each sharing row are
            // not carried back into the task.
            task.SharedToUsers = m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == id && x.EntityType == nameof(Task))
                .Select(x => x.PrincipalId).ToList();
            return task;
        }

        #endregion

        #region ETC.

        /// <summary>
        /// An empty id returns an empty response without querying. A real id passes a deferred id
        /// query and the paging settings on to the shared list loader.
        /// </summary>
        private ListResponse<TaskListView> LoadListViewByContactId([NotNull] Guid contactId, PageSortFilter pageSortFilter)
        {
            if (contactId == Guid.Empty)
            {
                return new ListResponse<TaskListView>();
            }

            var taskIds = m_taskToContactDao.GetQuery().Where(x => x.ContactId == contactId).Select(x => x.TaskId);

            return LoadAllListView(pageSortFilter, taskIds);
        }

        /// <summary>
        /// Without deepView, only tasks linked directly to the company are listed. With deepView,
        /// the list also covers tasks linked to contacts that are members of the company.
        /// </summary>
        private ListResponse<TaskListView> LoadListViewByCompanyId([NotNull] Guid companyId, bool deepView, PageSortFilter pageSortFilter)
        {
            var taskIds = m_taskToCompanyDao.GetQuery().Where(x => x.CompanyId == companyId).Select(x => x.TaskId);

            if (deepView)
            {
                // Joins each company-to-contact relation to the task-to-contact rows on the
                // contact id. The relation must have the company on the left, a contact on the
                // right, Member type and IsRemoved false.
                var taskIdsViaCompanyContacts = m_entityRelationDao.GetQuery().Join(m_taskToContactDao.GetQuery(), er => er.RightId, ic => ic.ContactId, (er, ic) => new {er, ic})
                .Where(
                    x => x.er.LeftType == EntityType.Company && x.er.RightType == EntityType.Contact && !x.er.IsRemoved && x.er.LeftId == companyId && x.er.Type == EntityRelationType.Member).Select(x => x.ic.TaskId);

                // Both id queries are handed over together to the overload that takes several id
                // sources.
                var uuids = new List<IEnumerable<Guid>> {taskIds, taskIdsViaCompanyContacts};

                return LoadAllListView(pageSortFilter, uuids);
            }

            return LoadAllListView(pageSortFilter, taskIds);
        }

        private ListResponse<TaskListView> LoadListViewByProjectId([NotNull] Guid projectId, PageSortFilter pageSortFilter)
        {
            if (projectId == Guid.Empty)
            {
                return new ListResponse<TaskListView>();
            }

            var taskIds = m_taskToProjectDao.GetQuery().Where(x => x.ProjectId == projectId).Select(x => x.TaskId);

            return LoadAllListView(pageSortFilter, taskIds);
        }

        private ListResponse<TaskListView> LoadListViewByOpportunityId([NotNull] Guid opportunityId, PageSortFilter pageSortFilter)
        {
            if (opportunityId == Guid.Empty)
            {
                return new ListResponse<TaskListView>();
            }

            var taskIds = m_opportunityToTaskDao.GetQuery().Where(x => x.OpportunityId == opportunityId).Select(x => x.TaskId);

            return LoadAllListView(pageSortFilter, taskIds);
        }

        #endregion

        #region Saving

        /// <summary>
        /// A null task throws. After the base save, links are created only from the saved object,
        /// so related entries must already carry non-empty ids.
        /// </summary>
        public override Task Save(Task obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Every save adds exactly one tracking entry. It records status, percent complete, the
            // caller's "UserId" header and the trimmed UTC time.
            obj.Trackings.Add(new TaskTracking {Status = obj.Status, PercentComplete = obj.PercentComplete, UserId = ContextHeader.GetHeader<Guid>("UserId"), ModifiedOn = m_dateTime.UtcNowTrimed});

            Task saved = base.Save(obj);

            if (saved.Extension != null)
            {
                // Copies the task Id into the extension so Get and Delete can find it by that key.
                saved.Extension.Id = saved.Id;
                m_extensionFactory.TaskExtensionDao.SaveOrUpdate(saved.Extension);
            }

            foreach (var contact in saved.Contacts)
            {
                // Related entries with an empty Id are skipped and get no link row.
                if (contact.Id != Guid.Empty)
                {
                    var taskToContact = new TaskToContact {TaskId = saved.Id, ContactId = contact.Id};
                    m_taskToContactDao.Save(taskToContact);
                }
            }

            foreach (var company in saved.Companies)
            {
                if (company.Id != Guid.Empty)
                {
                    var taskToCompany = new TaskToCompany {TaskId = saved.Id, CompanyId = company.Id};
                    m_taskToCompanyDao.Save(taskToCompany);
                }
            }

            foreach (var project in saved.Projects)
            {
                if (project.Id != Guid.Empty)
                {
                    var taskToProject = new TaskToProject {TaskId = saved.Id, ProjectId = project.Id};
                    m_taskToProjectDao.Save(taskToProject);
                }
            }

            // Opportunity, note, phone and document are single ids. A link is written only when
            // the id is set.
            if (saved.OpportunityId != Guid.Empty)
            {
                var opportunityToTask = new OpportunityToTask {OpportunityId = saved.OpportunityId, TaskId = saved.Id};
                m_opportunityToTaskDao.Save(opportunityToTask);
            }

            if (saved.NoteId != Guid.Empty)
            {
                var taskToNote = new TaskToNote {NoteId = saved.NoteId, TaskId = saved.Id};
                m_taskToNoteDao.Save(taskToNote);
            }

            if (saved.PhoneId != Guid.Empty)
            {
                var taskToPhone = new TaskToPhone {PhoneId = saved.PhoneId, TaskId = saved.Id};
                m_taskToPhoneDao.Save(taskToPhone);
            }

            if (saved.DocumentId != Guid.Empty)
            {
                var taskToDocument = new TaskToDocument {DocumentId = saved.DocumentId, TaskId = saved.Id};
                m_taskToDocumentDao.Save(taskToDocument);
            }

            // Must follow base.Save, because CreateSharedToUsersMapping throws if the task row
            // does not exist yet. RecreateSharing then reads the explicit shares just written.
            CreateSharedToUsersMapping(saved.Id, saved.SharedToUsers);
            RecreateSharing(saved.Id);
            return saved;
        }

        #endregion

        #region Updating

        /// <summary>
        /// Only contact, company and project links are re-synced here. Opportunity, note, phone and
        /// document links written by Save stay as they are.
        /// </summary>
        public override Task Update(Task obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // A new tracking entry is added only when there is none yet or when the last entry's
            // status differs. For example, with last status In progress and current status In
            // progress while percent goes from 50 to 80, nothing is added.
            if (obj.Trackings.Count == 0 || (obj.Trackings[obj.Trackings.Count - 1].Status != obj.Status))
            {
                obj.Trackings.Add(new TaskTracking {Status = obj.Status, PercentComplete = obj.PercentComplete, UserId = ContextHeader.GetHeader<Guid>("UserId"), ModifiedOn = m_dateTime.UtcNowTrimed});
            }

            Task updated = base.Update(obj);

            if (updated.Extension != null)
            {
                updated.Extension.Id = updated.Id;
                m_extensionFactory.TaskExtensionDao.SaveOrUpdate(updated.Extension);
            }

            // Materialised before any change, so later deletes and saves do not alter the snapshot
            // used for both diff passes.
            var taskToAssignedContacts = m_taskToContactDao.GetQuery().Where(x => x.TaskId == obj.Id).ToList();
            foreach (var taskToContact in taskToAssignedContacts)
            {
                // First pass: delete stored links whose contact is no longer in the task's list.
                if (updated.Contacts.All(c => c.Id != taskToContact.ContactId))
                {
                    m_taskToContactDao.Delete(taskToContact.Id);
                }
            }

            // Second pass: add links for contacts missing from the snapshot. For example, stored
            // {A,B} and new {B,C} deletes A's row and adds C's.
            foreach (var addContact in updated.Contacts)
            {
                if (taskToAssignedContacts.All(x => x.ContactId != addContact.Id))
                {
                    var taskToContact = new TaskToContact {TaskId = updated.Id, ContactId = addContact.Id};
                    m_taskToContactDao.Save(taskToContact);
                }
            }

            // Same two-pass diff as contacts, applied to companies.
            var taskToAssignedCompanies = m_taskToCompanyDao.GetQuery().Where(x => x.TaskId == obj.Id).ToList();
            foreach (var taskToCompany in taskToAssignedCompanies)
            {
                if (updated.Companies.All(c => c.Id != taskToCompany.CompanyId))
                {
                    m_taskToCompanyDao.Delete(taskToCompany.Id);
                }
            }

            foreach (var addCompany in updated.Companies)
            {
                if (taskToAssignedCompanies.All(x => x.CompanyId != addCompany.Id))
                {
                    var taskToCompany = new TaskToCompany {TaskId = updated.Id, CompanyId = addCompany.Id};
                    m_taskToCompanyDao.Save(taskToCompany);
                }
            }

            // Same two-pass diff as contacts, applied to projects.
            var taskToAssignedProjects = m_taskToProjectDao.GetQuery().Where(x => x.TaskId == obj.Id).ToList();
            foreach (var taskToProject in taskToAssignedProjects)
            {
                if (updated.Projects.All(c => c.Id != taskToProject.ProjectId))
                {
                    m_taskToProjectDao.Delete(taskToProject.Id);
                }
            }

            foreach (var addProject in updated.Projects)
            {
                if (taskToAssignedProjects.All(x => x.ProjectId != addProject.Id))
                {
                    var taskToProject = new TaskToProject {TaskId = updated.Id, ProjectId = addProject.Id};
                    m_taskToProjectDao.Save(taskToProject);
                }
            }

            // Same order as in Save: explicit shares first, then the derived map that reads them.
            CreateSharedToUsersMapping(updated.Id, updated.SharedToUsers);
            RecreateSharing(updated.Id);
            return updated;
        }

        #endregion

        #region Deleting

        /// <summary>
        /// Goes through this class's Get, so a missing id is a silent no-op. Otherwise the loaded
        /// task goes to the full cleanup overload.
        /// </summary>
        public override void Delete(Guid id)
        {
            var task = Get(id);
            if (task != null)
            {
                Delete(task);
            }
        }

        /// <summary>
        /// Clears all ten link tables, then the explicit shares and sharing-map rows for this task.
        /// Only after that does it remove the task row itself.
        /// </summary>
        public override void Delete(Task task)
        {
            var taskToContact = m_taskToContactDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToContact)
            {
                m_taskToContactDao.Delete(item);
            }

            var taskToCompany = m_taskToCompanyDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToCompany)
            {
                m_taskToCompanyDao.Delete(item);
            }

            var taskToProject = m_taskToProjectDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToProject)
            {
                m_taskToProjectDao.Delete(item);
            }

            var taskToCalendar = m_taskToCalendarDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToCalendar)
            {
                m_taskToCalendarDao.Delete(item);
            }

            var taskToDocument = m_taskToDocumentDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToDocument)
            {
                m_taskToDocumentDao.Delete(item);
            }

            var taskToEmail = m_taskToEmailDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToEmail)
            {
                m_taskToEmailDao.Delete(item);
            }

            var taskToInvoice = m_taskToInvoiceDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToInvoice)
            {
                m_taskToInvoiceDao.Delete(item);
            }

            var taskToNote = m_taskToNoteDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToNote)
            {
                m_taskToNoteDao.Delete(item);
            }

            var opportunityToTask = m_opportunityToTaskDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in opportunityToTask)
            {
                m_opportunityToTaskDao.Delete(item);
            }

            var taskToPhone = m_taskToPhoneDao.GetQuery().Where(x => x.TaskId == task.Id);
            foreach (var item in taskToPhone)
            {
                m_taskToPhoneDao.Delete(item);
            }

            // The list is materialised before deleting so the loop does not enumerate rows it is
            // removing.
            foreach (var pos in m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == task.Id && x.EntityType == nameof(Task)).ToList())
            {
                m_principalObjectSharingDao.Delete(pos);
            }

            foreach (var pos in m_principalSharingMapDao.GetQuery().Where(x => x.EntityId == task.Id && x.EntityType == nameof(Task)).ToList())
            {
                m_principalSharingMapDao.Delete(pos);
            }

            base.Delete(task);

            // The extension is removed last, keyed by the task Id that is still held in memory.
            m_extensionFactory.TaskExtensionDao.Delete(task.Id);
        }

        /// <summary>
        /// Runs all deletions in one repeatable-read transaction. A null list throws before
        /// anything is removed, and ids that no longer exist are skipped by Delete(Guid).
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<TaskListView> taskListViews)
        {
            if (taskListViews == null)
            {
                throw new ArgumentNullException(nameof(taskListViews), resources.InvalidArgument);
            }

            foreach (var taskListView in taskListViews)
            {
                Delete(taskListView.Id);
            }
        }

        #endregion

        #region Marking

        [Transaction(IsolationLevel.RepeatableRead)]
        public IList<TaskListView> MarkAsCompleted(IList<TaskListView> taskListViews)
        {
            IList<TaskListView> tasks = new List<TaskListView>();
            // Takes the first status flagged IsCompleted. If no status has that flag,
            // FirstOrDefault yields null and the tasks end up with no status.
            var taskStatusCompleted = m_taskStatusDao.LoadAll().FirstOrDefault(x => x.IsCompleted);
            foreach (var taskListView in taskListViews)
            {
                // Ids that no longer resolve are skipped and left out of the returned list.
                var task = Get(taskListView.Id);
                if (task == null)
                {
                    continue;
                }

                // Clears the loaded extension so the object handed to Update carries none. Percent
                // becomes 100 and the status becomes the completed one.
                task.Extension = null;
                task.PercentComplete = 100;
                task.Status = taskStatusCompleted;
                // Update marks the task for re-indexing after the change.
                task.IndexStatus = IndexStatus.Update;

                // Update adds a tracking entry when the status changes, and it re-syncs links and
                // sharing as for any other edit.
                Update(task);

                tasks.Add(new TaskListView(task));
            }

            return tasks;
        }

        #endregion

        #region Sharing

        /// <summary>
        /// Throws for an empty task id, a null list or a task that does not exist. Otherwise it
        /// reconciles the stored explicit shares with userIds.
        /// </summary>
        private void CreateSharedToUsersMapping([NotNull] Guid taskId, [NotNull] IList<Guid> userIds)
        {
            if (taskId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(taskId), resources.CrucialDataMissing);
            }

            if (userIds == null)
            {
                throw new ArgumentNullException(nameof(userIds));
            }

            if (!m_objectDao.Exists(taskId))
            {
                throw new ArgumentOutOfRangeException(nameof(taskId), string.Format(resources.TaskDoesNotExist, taskId));
            }

            var principalObjectSharings = m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == taskId && x.EntityType == nameof(Task)).ToList();
            var existingUserIds = principalObjectSharings.Select(x => x.PrincipalId).ToList();

            // Adds a Write share tagged "SharedToUsers" for each requested user not yet stored.
            // For example, stored {U1,U2} and requested {U2,U3} adds U3.
            foreach (var userId in userIds.Except(existingUserIds))
            {
                var principalObjectSharing = new PrincipalObjectSharing("SharedToUsers", userId, nameof(Task), taskId, AccessRight.Write);
                m_principalObjectSharingDao.Save(principalObjectSharing);
            }

            // Removes any stored share for this task whose principal is not requested, whatever
            // its tag. In the example above, U1 is removed.
            foreach (var principalObjectSharing in principalObjectSharings.Where(x => !userIds.Contains(x.PrincipalId)))
            {
                m_principalObjectSharingDao.Delete(principalObjectSharing);
            }
        }

        /// <summary>
        /// Builds the set of users who should hold Write access through the sharing map. Then it
        /// adds and removes map rows so the map matches that set.
        /// </summary>
        private void RemoveAllPermissionsToEntity(Guid id)
        {
            // SingleOrDefault yields Guid.Empty when the task row is missing. Removing Empty from
            // the set later is then harmless.
            var ownerId = m_objectDao.GetQuery().Where(x => x.Id == id).Select(x => x.OwnerId).SingleOrDefault();

            // A set, so a user reached by several routes, such as assignee and contact owner, is
            // counted once.
            var userIds = new HashSet<Guid>();

            foreach (var assigneeId in m_objectDao.GetQuery().Where(x => x.Id == id).SelectMany(x => x.Assignees).Select(x => x.User.Id).ToList())
            {
                userIds.Add(assigneeId);
            }

            var contacts = m_taskToContactDao.GetQuery().Where(x => x.TaskId == id).Select(x => x.ContactId).ToList();

            // Users holding non-removed shares of the linked contacts, followed by the owners of
            // non-removed linked contacts. Companies and projects repeat this pattern below.
            foreach (var sharedEntity in m_sharedEntityDao.GetQuery().Where(x => !x.IsRemoved && x.EntityType == EntityType.Contact && contacts.Contains(x.EntityId)).Select(x => x.UserId).ToList())
            {
                userIds.Add(sharedEntity);
            }

            foreach (var contactOwnerId in m_contactDao.GetQuery().Where(x => !x.IsRemoved && contacts.Contains(x.Id)).Select(x => x.OwnerId).ToList())
            {
                userIds.Add(contactOwnerId);
            }

            var companies = m_taskToCompanyDao.GetQuery().Where(x => x.TaskId == id).Select(x => x.CompanyId).ToList();

            foreach (var sharedEntity in m_sharedEntityDao.GetQuery().Where(x => !x.IsRemoved && x.EntityType == EntityType.Company && companies.Contains(x.EntityId)).Select(x => x.UserId).ToList())
            {
                userIds.Add(sharedEntity);
            }

            foreach (var companyOwnerId in m_companyDao.GetQuery().Where(x => !x.IsRemoved && companies.Contains(x.Id)).Select(x => x.OwnerId).ToList())
            {
                userIds.Add(companyOwnerId);
            }

            var projects = m_taskToProjectDao.GetQuery().Where(x => x.TaskId == id).Select(x => x.ProjectId).ToList();

            foreach (var sharedEntity in m_sharedEntityDao.GetQuery().Where(x => !x.IsRemoved && x.EntityType == EntityType.Project && projects.Contains(x.EntityId)).Select(x => x.UserId).ToList())
            {
                userIds.Add(sharedEntity);
            }

            foreach (var projectOwnerId in m_projectDao.GetQuery().Where(x => !x.IsRemoved && projects.Contains(x.Id)).Select(x => x.OwnerId).ToList())
            {
                userIds.Add(projectOwnerId);
            }

            // Explicit task sharers also receive a map row.
            foreach (var permissionOwnerId in m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == id && x.EntityType == nameof(Task)).Select(x => x.PrincipalId).ToList())
            {
                userIds.Add(permissionOwnerId);
            }

            // The task owner and any admin or disabled user never get a map row from this method.
            userIds.Remove(ownerId);

            foreach (var adminOrDisabledUserId in m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(adminOrDisabledUserId);
            }

            var principalSharingMaps = m_principalSharingMapDao.GetQuery().Where(x => x.EntityId == id && x.EntityType == nameof(Task)).ToList();
            var existingUserIds = principalSharingMaps.Select(x => x.UserId).ToList();

            // Adds a map row for each user in the set that does not have one yet.
            foreach (var userId in userIds.Except(existingUserIds))
            {
                var principalSharingMap = new PrincipalSharingMap(userId, nameof(Task), id, AccessRight.Write);
                m_principalSharingMapDao.Save(principalSharingMap);
            }

            foreach (var removedPrincipalSharingMap in principalSharingMaps.Where(x => !userIds.Contains(x.UserId)))
            {
                // A map row for a user outside the set is kept if any explicit share exists for
                // that user on this entity id. Explicit sharers were added above, so this only
                // spares the owner, admins and disabled users.
                if (!m_principalObjectSharingDao.GetQuery().Any(x => x.PrincipalId == removedPrincipalSharingMap.UserId && x.EntityId == removedPrincipalSharingMap.EntityId))
                {
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }
        }

        /// <summary>
        /// Rebuilds the task-specific map first, then lets the base run its own rebuild, passing
        /// reIndex through.
        /// </summary>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            RemoveAllPermissionsToEntity(id);
            base.RecreateSharing(id, reIndex);
        }

        #endregion

        #region Reminders

        /// <summary>
        /// Returns tasks whose reminder of the given type is due. It reads tasks straight from the
        /// DAO rather than through Get.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Task> GetPendingNotifyTasks(ReminderType reminderType)
        {
            IList<Task> tasks = new List<Task>();

            // The filter runs in the query; only the matching tasks are loaded and checked for
            // timing in memory.
            var taskList = m_objectDao.GetQuery().Where(x => x.Reminders.Any(m1 => (ReminderType) m1.Type == reminderType)).ToList();
            foreach (var task in taskList)
            {
                TaskReminder reminder;
                switch (reminderType)
                {
                    case ReminderType.Popup:
                        reminder = task.PopupReminder;
                        break;
                    case ReminderType.Email:
                        reminder = task.EmailReminder;
                        break;
                    default:
                        // Reached only when some task matched, so an unsupported type with no
                        // matching tasks returns an empty list.
                        throw new ArgumentOutOfRangeException("reminderType", reminderType, null);
                }

                var reminderAbsolutTime = TimeSpan.FromMinutes(reminder.TimeBeforeStart);
                // A reminder is due once now plus its lead time reaches the start. For example,
                // start 10:30, lead 30 minutes and now 10:05 gives 10:35, which is at or after
                // 10:30, so it is due.
                if ((m_dateTime.UtcNowTrimed.Add(reminderAbsolutTime) >= task.StartDate))
                {
                    // Each returned task has its extension cleared.
                    task.Extension = null;
                    tasks.Add(task);
                }
            }

            return tasks;
        }

        #endregion

        #region IService Members

        /// <summary>
        /// Routes to the loader for the entity's type. A null entity or filter throws, deepView
        /// matters only for companies, and any other entity type throws.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ListResponse<TaskListView> LoadAllListView(ServerCluster.Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (pageSortFilter == null)
            {
                throw new ArgumentNullException(nameof(pageSortFilter));
            }

            switch (entity.EntityType)
            {
                case EntityType.Company:
                    return LoadListViewByCompanyId(entity.Id, deepView, pageSortFilter);
                case EntityType.Contact:
                    return LoadListViewByContactId(entity.Id, pageSortFilter);
                case EntityType.Project:
                    return LoadListViewByProjectId(entity.Id, pageSortFilter);
                case EntityType.Opportunity:
                    return LoadListViewByOpportunityId(entity.Id, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Lists contacts, then companies, then projects linked to the task. Opportunities are not
        /// listed. An empty id returns an empty list without querying.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<ServerCluster.Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            if (itemId == Guid.Empty)
            {
                return new List<ServerCluster.Object.Entity>();
            }

            IList<ServerCluster.Object.Entity> ets = new List<ServerCluster.Object.Entity>();

            var contactIds = m_taskToContactDao.GetQuery().Where(x => x.TaskId == itemId).Select(x => x.ContactId);
            var companyIds = m_taskToCompanyDao.GetQuery().Where(x => x.TaskId == itemId).Select(x => x.CompanyId);
            var projectIds = m_taskToProjectDao.GetQuery().Where(x => x.TaskId == itemId).Select(x => x.ProjectId);

            foreach (var contactId in contactIds)
            {
                ets.Add(new ServerCluster.Object.Entity(EntityType.Contact, contactId));
            }

            foreach (var companyId in companyIds)
            {
                ets.Add(new ServerCluster.Object.Entity(EntityType.Company, companyId));
            }

            foreach (var projectId in projectIds)
            {
                ets.Add(new ServerCluster.Object.Entity(EntityType.Project, projectId));
            }

            return ets;
        }

        /// <summary>
        /// Returns false for a null entity, either empty id or an entity type not listed in the
        /// switch. Unlike LoadAllRelatedEntities, it also checks opportunity links.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public bool HasRelation(ServerCluster.Object.Entity entity, Guid itemId)
        {
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch (entity.EntityType)
            {
                case EntityType.Company:
                    return m_taskToCompanyDao.GetQuery().Any(x => x.TaskId == itemId && x.CompanyId == entity.Id);
                case EntityType.Contact:
                    return m_taskToContactDao.GetQuery().Any(x => x.TaskId == itemId && x.ContactId == entity.Id);
                case EntityType.Project:
                    return m_taskToProjectDao.GetQuery().Any(x => x.TaskId == itemId && x.ProjectId == entity.Id);
                case EntityType.Opportunity:
                    return m_opportunityToTaskDao.GetQuery().Any(x => x.TaskId == itemId && x.OpportunityId == entity.Id);
                default:
                    return false;
            }
        }

        #endregion

        /// <summary>
        /// Counts tasks per status name for tasks the user owns or is assigned to. Grouping happens
        /// in memory after ToList, and tasks without a status are dropped.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IDictionary<string, int> GetTaskStatusReport(Guid userId)
        {
            return
                m_objectDao.GetQuery()
                    .Where(task => task.OwnerId == userId || task.Assignees.Any(user => user.User.Id == userId))
                    .Select(EntityToListView())
                    .ToList()
                    .Where(task => task.Status != null)
                    .GroupBy(task => task.Status)
                    .ToDictionary(statusBucket => statusBucket.Key.Name, statusBucket => statusBucket.Count());
        }

        #region Reminders

        /// <summary>
        /// Deletes the given reminder row directly, without loading or updating its task.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void RemoveReminder(TaskReminder taskReminder)
        {
            m_taskReminderDao.Delete(taskReminder);
        }

        /// <summary>
        /// Ids that no longer resolve are skipped. Update still runs for a task with no popup
        /// reminder, so links and sharing are re-synced either way.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void DismissPopupReminders(IList<Guid> taskIds)
        {
            foreach (var taskId in taskIds)
            {
                var task = Get(taskId);
                var popupReminder = task?.PopupReminder;
                if (popupReminder != null)
                {
                    task.Reminders.Remove(popupReminder);
                }

                if (task != null)
                {
                    Update(task);
                }
            }
        }

        /// <summary>
        /// Changes the popup reminder's lead time so it next comes due about snoozeDuration from
        /// now. Tasks without a popup reminder are left alone.
        /// </summary>
        public void Snooze(IList<Guid> taskIds, TimeSpan snoozeDuration)
        {
            foreach (var taskId in taskIds)
            {
                var task = Get(taskId);
                if (task?.PopupReminder != null)
                {
                    var taskStartTime = task.StartDate;
                    var snoozedTime = m_dateTime.UtcNow + snoozeDuration;
                    // For example, start 12:00, now 11:40 and snooze 5 minutes gives a snooze time
                    // of 11:45 and 15 minutes remaining. GetPendingNotifyTasks then finds it due
                    // from 11:45.
                    var remainingTimespan = taskStartTime - snoozedTime;
                    // The cast drops fractional minutes, so 14.6 becomes 14 and the reminder comes
                    // due a little later. A snooze past the start gives a negative lead time.
                    task.PopupReminder.TimeBeforeStart = (int) remainingTimespan.TotalMinutes;
                    Update(task);
                }
            }
        }

        #endregion
    }
}
