using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// The service class that can access ORM database through INoteDao, INoteToCategoryDao, INoteToCompanyDao, INoteToContactDao, INoteToProjectDao, IOpportunityToNoteDao, INoteToCalendarDao, INoteToDocumentDao, INoteToEmailDao, INoteToInvoiceDao, ITaskToNoteDao, INoteToPhoneDao objects, and a ADO.NET data access objects IIndexDao object.
    /// </summary>
    public class NoteService : EntityService<Note, NoteListView, NoteIndex>, INoteService
    {
        /// <summary>
        /// Reference to an INoteToCategoryDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToCategoryDao m_noteToCategoryDao;

        /// <summary>
        /// Reference to an INoteToCompanyDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToCompanyDao m_noteToCompanyDao;

        /// <summary>
        /// Reference to an INoteToContactDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToContactDao m_noteToContactDao;

        /// <summary>
        /// Reference to an INoteToProjectDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToProjectDao m_noteToProjectDao;

        /// <summary>
        /// Reference to an IOpportunityToNoteDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IOpportunityToNoteDao m_opportunityToNoteDao;

        /// <summary>
        /// Reference to an IPrincipalSharingMapDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;

        /// <summary>
        /// Reference to an IEntityRelationDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IEntityRelationDao m_entityRelationDao;

        /// <summary>
        /// Reference to an ISharedEntityDao, injected by Spring through the constructor.
        /// </summary>
        private readonly ISharedEntityDao m_sharedEntityDao;

        /// <summary>
        /// Reference to an IContactDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IContactDao m_contactDao;

        /// <summary>
        /// Reference to an ICompanyDao, injected by Spring through the constructor.
        /// </summary>
        private readonly ICompanyDao m_companyDao;

        /// <summary>
        /// Reference to an IProjectDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IProjectDao m_projectDao;

        /// <summary>
        /// Reference to an ICategoryDao, injected by Spring through the constructor.
        /// </summary>
        private readonly ICategoryDao m_categoryDao;

        /// <summary>
        /// Reference to an IPrincipalObjectSharingDao, injected by Spring through the constructor.
        /// </summary>
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;

        /// <summary>
        /// Reference to an INoteToCalendarDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToCalendarDao m_noteToCalendarDao;

        /// <summary>
        /// Reference to an INoteToDocumentDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToDocumentDao m_noteToDocumentDao;

        /// <summary>
        /// Reference to an INoteToEmailDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToEmailDao m_noteToEmailDao;

        /// <summary>
        /// Reference to an ITaskToNoteDao, injected by Spring through the constructor.
        /// </summary>
        private readonly ITaskToNoteDao m_taskToNoteDao;

        /// <summary>
        /// Reference to an INoteToInvoiceDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToInvoiceDao m_noteToInvoiceDao;

        /// <summary>
        /// Reference to an INoteToPhoneDao, injected by Spring through the constructor.
        /// </summary>
        private readonly INoteToPhoneDao m_noteToPhoneDao;

        /// <summary>
        /// Constructs NoteService object with an object of INoteDao and the object of IIndexDao.
        /// </summary>
        /// <param name="noteDao">
        /// An object of INoteDao.
        /// </param>
        /// <param name="indexDao">
        /// An object of IIndexDao.
        /// </param>
        /// <param name="queryService">
        /// An object of IQueryService.
        /// </param>
        /// <param name="principalSharingMapDao">
        /// An object of IPrincipalSharingMapDao.
        /// </param>
        /// <param name="entityRelationDao">
        /// An object of IEntityRelationDao.
        /// </param>
        /// <param name="noteToCategoryDao">
        /// An object of INoteToCategoryDao.
        /// </param>
        /// <param name="noteToCompanyDao">
        /// An object of INoteToCompanyDao.
        /// </param>
        /// <param name="noteToContactDao">
        /// An object of INoteToContactDao.
        /// </param>
        /// <param name="noteToProjectDao">
        /// An object of INoteToProjectDao.
        /// </param>
        /// <param name="opportunityToNoteDao">
        /// An object of IOpportunityToNoteDao.
        /// </param>
        /// <param name="sharedEntityDao">
        /// An object of ISharedEntityDao.
        /// </param>
        /// <param name="contactDao">
        /// An object of IContactDao.
        /// </param>
        /// <param name="companyDao">
        /// An object of ICompanyDao.
        /// </param>
        /// <param name="projectDao">
        /// An object of IProjectDao.
        /// </param>
        /// <param name="categoryDao">
        /// An object of ICategoryDao.
        /// </param>
        /// <param name="principalObjectSharingDao">
        /// An object of IPrincipalObjectSharingDao.
        /// </param>
        /// <param name="noteToCalendarDao">
        /// An object of INoteToCalendarDao.
        /// </param>
        /// <param name="noteToDocumentDao">
        /// An object of INoteToDocumentDao.
        /// </param>
        /// <param name="noteToEmailDao">
        /// An object of INoteToEmailDao.
        /// </param>
        /// <param name="taskToNoteDao">
        /// An object of ITaskToNoteDao.
        /// </param>
        /// <param name="noteToInvoiceDao">
        /// An object of INoteToInvoiceDao.
        /// </param>
        /// <param name="noteToPhoneDao">
        /// An object of INoteToPhoneDao.
        /// </param>
        public NoteService(INoteDao noteDao, IIndexDao indexDao, IQueryService queryService,
            IPrincipalSharingMapDao principalSharingMapDao,
            IEntityRelationDao entityRelationDao,
            INoteToCategoryDao noteToCategoryDao,
            INoteToCompanyDao noteToCompanyDao,
            INoteToContactDao noteToContactDao,
            INoteToProjectDao noteToProjectDao,
            IOpportunityToNoteDao opportunityToNoteDao, ISharedEntityDao sharedEntityDao,
            IContactDao contactDao, ICompanyDao companyDao, IProjectDao projectDao, ICategoryDao categoryDao,
            IPrincipalObjectSharingDao principalObjectSharingDao, INoteToCalendarDao noteToCalendarDao,
            INoteToDocumentDao noteToDocumentDao, INoteToEmailDao noteToEmailDao, ITaskToNoteDao taskToNoteDao,
            INoteToInvoiceDao noteToInvoiceDao, INoteToPhoneDao noteToPhoneDao)
            : base(noteDao, indexDao, queryService)
        {
            // All dependencies are stored exactly as given; none of them is checked for null here.
            m_noteToCategoryDao = noteToCategoryDao;
            m_noteToCompanyDao = noteToCompanyDao;
            m_noteToContactDao = noteToContactDao;
            m_noteToProjectDao = noteToProjectDao;
            m_opportunityToNoteDao = opportunityToNoteDao;
            m_sharedEntityDao = sharedEntityDao;
            m_contactDao = contactDao;
            m_companyDao = companyDao;
            m_projectDao = projectDao;
            m_categoryDao = categoryDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
            m_noteToCalendarDao = noteToCalendarDao;
            m_noteToDocumentDao = noteToDocumentDao;
            m_noteToEmailDao = noteToEmailDao;
            m_taskToNoteDao = taskToNoteDao;
            m_noteToInvoiceDao = noteToInvoiceDao;
            m_noteToPhoneDao = noteToPhoneDao;
            m_principalSharingMapDao = principalSharingMapDao;
            m_entityRelationDao = entityRelationDao;
        }

        /// <summary>
        /// Only these scalar columns are projected, so list views never load link or sharing data.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Note, NoteListView>> EntityToListView()
        {
            return note => new NoteListView
            {
                Id = note.Id,
                Version = note.Version,
                CreatedBy = note.CreatedBy,
                CreatedOn = note.CreatedOn,
                ModifiedBy = note.ModifiedBy,
                ModifiedOn = note.ModifiedOn,
                OwnerId = note.OwnerId,
                Type = note.Type,
                Subject = note.Subject,
                BinaryFileId = note.BinaryFileId
            };
        }

        /// <summary>
        /// Retrieves a Note with the given ID.
        /// </summary>
        /// <param name="id">
        /// A ID for Note.
        /// </param>
        /// <returns>
        /// A Note instance. Returns null if not found.
        /// </returns>
        public override Note Get(Guid id)
        {
            // A missing note returns null before any sharing query runs.
            var note = base.Get(id);

            if (note == null)
            {
                return null;
            }

            // Shared users are filled in from the share rows on every read, so the list reflects
            // stored state, not whatever was on the object when it was last saved.
            note.SharedToUsers = m_principalObjectSharingDao.GetQuery().Where(e => e.EntityId == id && e.EntityType == typeof(Note).FullName).Select(e => e.PrincipalId).ToList();

            return note;
        }

        #region Load RelatedEntities

        /// <summary>
        /// Loads all notes belong to the the given contact.
        /// </summary>
        /// <param name="contactId">
        /// Contact Id.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        private ListResponse<NoteListView> LoadAllListViewByContactId(Guid contactId, PageSortFilter pageSortFilter)
        {
            if(contactId == Guid.Empty)
            {
                return new ListResponse<NoteListView>();
            }

            var nids = m_noteToContactDao.GetQuery().Where(x=>x.ContactId == contactId).Select(x=>x.NoteId);
            return LoadAllListView(pageSortFilter, nids);
        }

        /// <summary>
        /// Loads all notes belong to the the given company. 
        /// </summary>
        /// <param name="companyId">
        /// Company Id.
        /// </param>
        /// <param name="deepView">
        /// A boolean flag to indicate the range to return.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        private ListResponse<NoteListView> LoadAllListViewByCompanyId(Guid companyId, bool deepView, PageSortFilter pageSortFilter)
        {
            // Unlike the other loaders, an empty company id is not checked for; it simply matches
            // no link rows.
            var nids = m_noteToCompanyDao.GetQuery().Where(x => x.CompanyId == companyId).Select(x => x.NoteId);
            if (deepView)
            {
                // Deep view also takes in notes on contacts that are linked to this company
                // through active company–contact relations. The two id sources are passed
                // separately and are not deduplicated here.
                var contactIdsQueryable = from er in m_entityRelationDao.GetQuery() join ic in m_noteToContactDao.GetQuery() on er.RightId equals ic.ContactId where (int) er.LeftType == (int) EntityType.Company && (int) er.RightType == (int) EntityType.Contact && !er.IsRemoved && er.LeftId == companyId && (int) er.Type == (int) EntityRelationType.Member select ic.NoteId;
                var ids = new List<IEnumerable<Guid>>{nids, contactIdsQueryable};
                
                return LoadAllListView(pageSortFilter, ids);
            }
            else
            {
                return LoadAllListView(pageSortFilter, nids);
            }
        }

        /// <summary>
        /// Loads all notes belong to the the given category. 
        /// </summary>
        /// <param name="contactId">
        /// Category Id.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        private ListResponse<NoteListView> LoadAllListViewByCategoryId(Guid contactId, PageSortFilter pageSortFilter)
        {
            if(contactId == Guid.Empty)
            {
                return new ListResponse<NoteListView>();
            }

            // The parameter is a category id despite its name.
            var nids = m_noteToCategoryDao.GetQuery().Where(x=>x.CategoryId == contactId).Select(x=>x.NoteId);
            return LoadAllListView(pageSortFilter, nids);
        }

        /// <summary>
        /// Loads all notes belong to the the given project.
        /// </summary>
        /// <param name="projectId">
        /// Project Id.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        private ListResponse<NoteListView> LoadAllListViewByProjectId(Guid projectId, PageSortFilter pageSortFilter)
        {
            if (projectId == Guid.Empty)
            {
                return new ListResponse<NoteListView>();
            }

            var nids = m_noteToProjectDao.GetQuery().Where(x => x.ProjectId == projectId).Select(x => x.NoteId);
            return LoadAllListView(pageSortFilter, nids);
        }

        /// <summary>
        /// Loads all notes belong to the the given opportunity.
        /// </summary>
        /// <param name="opportunityId">
        /// Opportunity Id.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        private ListResponse<NoteListView> LoadAllListViewByOpportunityId(Guid opportunityId, PageSortFilter pageSortFilter)
        {
            if (opportunityId == Guid.Empty)
            {
                return new ListResponse<NoteListView>();
            }

            var nids = m_opportunityToNoteDao.GetQuery().Where(x => x.OpportunityId == opportunityId).Select(x => x.NoteId);
            return LoadAllListView(pageSortFilter, nids);
        }

        /// <summary>
        /// Loads all notes belong to the given entity.
        /// </summary>
        /// <param name="itemId">
        /// An Id of the entity loaded.
        /// </param>
        /// <returns>
        /// A list of entities. Returns empty list if not found.
        /// </returns>
        [Transaction(ReadOnly = true)]
        public IList<Entity> LoadAllRelatedEntities(Guid itemId)
        {
            // An empty id returns an empty list without querying.
            if(itemId == Guid.Empty)
            {
                return new List<Entity>();
            }

            IList<Entity> ret = new List<Entity>();
            
            // These queries are deferred and each one runs while it is being enumerated below.
            // Task, phone and other link types are not reported here.
            var contactIds = m_noteToContactDao.GetQuery().Where(x=>x.NoteId == itemId).Select(x=>x.ContactId);
            var companyIds = m_noteToCompanyDao.GetQuery().Where(x=>x.NoteId == itemId).Select(x=>x.CompanyId);
            var categoryIds = m_noteToCategoryDao.GetQuery().Where(x=>x.NoteId == itemId).Select(x=>x.CategoryId);                
            var projectIds = m_noteToProjectDao.GetQuery().Where(x=>x.NoteId == itemId).Select(x=>x.ProjectId);
            var opportunityIds = m_opportunityToNoteDao.GetQuery().Where(x=>x.NoteId == itemId).Select(x=>x.OpportunityId);
                                                                                                                                                                                   
            foreach (var i in contactIds)
            {
                ret.Add(new Entity(EntityType.Contact, i));
            }
            foreach (var i in companyIds)
            {
                ret.Add(new Entity(EntityType.Company, i));
            }
            foreach (var i in categoryIds)
            {
                ret.Add(new Entity(EntityType.Category, i));
            }
            foreach (var i in projectIds)
            {
                ret.Add(new Entity(EntityType.Project, i));
            }
            foreach (var i in opportunityIds)
            {
                ret.Add(new Entity(EntityType.Opportunity, i));
            }
                
            return ret;
        }
                    
        /// <summary>
        /// Checks if the given entity, referenced by its id, is related the to given item. An entity is related to another entity if the latter has the former as a member.
        /// </summary>
        /// <param name="entity">
        /// An entity.
        /// </param>
        /// <param name="itemId">
        /// An Id of the entity loaded.
        /// </param>
        /// <returns>
        /// A boolean value. True if it is a member.
        /// </returns>
        [Transaction(ReadOnly = true)]
        public bool HasRelation(Entity entity, Guid itemId)
        {
            // A null entity or an empty id means no relation. Entity types with no case below also
            // return false.
            if(entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            switch(entity.EntityType)
            {
                case EntityType.Category:
                    return m_noteToCategoryDao.GetQuery().Any(x => x.NoteId == itemId && x.CategoryId == entity.Id);
                case EntityType.Company:
                    return m_noteToCompanyDao.GetQuery().Any(x => x.NoteId == itemId && x.CompanyId == entity.Id);
                case EntityType.Contact:
                    return m_noteToContactDao.GetQuery().Any(x => x.NoteId == itemId && x.ContactId == entity.Id);
                case EntityType.Project:
                    return m_noteToProjectDao.GetQuery().Any(x => x.NoteId == itemId && x.ProjectId == entity.Id);
                case EntityType.Opportunity:
                    return m_opportunityToNoteDao.GetQuery().Any(x => x.NoteId == itemId && x.OpportunityId == entity.Id);
            }
                
            return false;
        }

        #endregion

        #region Save, Update, Delete

        /// <summary>
        /// Saves the given Note instance.
        /// </summary>
        /// <param name="note">
        /// A Note instance.
        /// </param>
        /// <returns>
        /// A saved Note instance.
        /// </returns>
        public override Note Save(Note note)
        {
            // The base save runs first so savedNote.Id is set before any link row refers to it.
            // Calendar, document, email and invoice ids are not saved here.
            Note savedNote = base.Save(note);

            // Save NoteToCategory
            foreach (Guid noteToCategoryId in savedNote.CategoryIds)
            {
                var noteToCategory = new NoteToCategory() { NoteId = savedNote.Id, CategoryId = noteToCategoryId };
                m_noteToCategoryDao.Save(noteToCategory);
            }

            // Save NoteToCompany
            foreach (Guid noteToCompanyId in savedNote.CompanyIds)
            {
                var noteToCompany = new NoteToCompany() {NoteId = savedNote.Id, CompanyId = noteToCompanyId};
                m_noteToCompanyDao.Save(noteToCompany);
            }

            // Save NoteToContact
            foreach (Guid noteToContactId in savedNote.ContactIds)
            {
                var noteToContact = new NoteToContact() {NoteId = savedNote.Id, ContactId = noteToContactId};
                m_noteToContactDao.Save(noteToContact);
            }

            // Save NoteToProject
            foreach (Guid noteToProjectId in savedNote.ProjectIds)
            {
                var noteToProject = new NoteToProject() {NoteId = savedNote.Id, ProjectId = noteToProjectId};
                m_noteToProjectDao.Save(noteToProject);
            }

            // Save NoteToOpportunity
            foreach (Guid noteToOpportunityId in savedNote.OpportunityIds)
            {
                var noteToOpportunity = new OpportunityToNote() {NoteId = savedNote.Id, OpportunityId = noteToOpportunityId};
                m_opportunityToNoteDao.Save(noteToOpportunity);
            }

            // Save NoteToTask
            foreach (Guid noteToTaskId in savedNote.TaskIds)
            {
                var noteToTask = new TaskToNote() {NoteId = savedNote.Id, TaskId = noteToTaskId};
                m_taskToNoteDao.Save(noteToTask);
            }

            // Save NoteToPhone
            foreach (Guid noteToPhoneId in savedNote.PhoneIds)
            {
                var noteToPhone = new NoteToPhone() {NoteId = savedNote.Id, PhoneId = noteToPhoneId};
                m_noteToPhoneDao.Save(noteToPhone);
            }
                            
            // Direct shares must be written before RecreateSharing, because the view map is built
            // from the stored share rows.
            CreateSharedRecord(savedNote.Id, savedNote.SharedToUsers);
            RecreateSharing(savedNote.Id, false);
                
            return savedNote;
        }
        
        /// <summary>
        /// Updates the given Note instance with new data.
        /// </summary>
        /// <param name="obj">
        /// A Note instance with new data.
        /// </param>
        /// <returns>
        /// An updated Note instance.
        /// </returns>
        public override Note Update(Note obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(@"obj");
            }

            // Links are not touched on update; only the direct shares and the view map are rebuilt
            // from the note.
            Note updatedNote = base.Update(obj);
            
            CreateSharedRecord(updatedNote.Id, updatedNote.SharedToUsers);
            RecreateSharing(updatedNote.Id, false);
            
            return updatedNote;
        }

        /// <summary>
        /// Deletes the Note with the given ID.
        /// </summary>
        /// <param name="id">
        /// A Note ID.
        /// </param>
        public override void Delete(Guid id)
        {
            // Get returns null for an unknown id, which the overload below treats as a no-op, so
            // deleting a missing note does not throw.
            Delete(Get(id));
        }

        /// <summary>
        /// Deletes the given Note instance.
        /// </summary>
        /// <param name="note">
        /// A Note instance to be deleted.
        /// </param>
        public override void Delete(Note note)
        {
            // A null note is ignored rather than rejected, which lets Delete(Guid) pass a missing
            // note straight through.
            if (note == null)
            {
                return;
            }

            // Delete NoteToContact
            var noteToContacts = m_noteToContactDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToContact in noteToContacts)
            {
                m_noteToContactDao.Delete(noteToContact);
            }

            // Delete NoteToCompany
            var noteToCompanys = m_noteToCompanyDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToCompany in noteToCompanys)
            {
                m_noteToCompanyDao.Delete(noteToCompany);
            }

            // Delete NoteToCategory
            var noteToCategories = m_noteToCategoryDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToCategory in noteToCategories)
            {
                m_noteToCategoryDao.Delete(noteToCategory);
            }

            // Delete NoteToProject
            var noteToProjects = m_noteToProjectDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToProject in noteToProjects)
            {
                m_noteToProjectDao.Delete(noteToProject);
            }

            // Delete NoteToCalendar
            var noteToCalendars = m_noteToCalendarDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToCalendar in noteToCalendars)
            {
                m_noteToCalendarDao.Delete(noteToCalendar);
            }

            // Delete NoteToDocument
            var noteToDocuments = m_noteToDocumentDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToDocument in noteToDocuments)
            {
                m_noteToDocumentDao.Delete(noteToDocument);
            }

            // Delete NoteToEmail
            var noteToEmails = m_noteToEmailDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToEmail in noteToEmails)
            {
                m_noteToEmailDao.Delete(noteToEmail);
            }

            // Delete NoteToInvoice
            var noteToInvoices = m_noteToInvoiceDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToInvoice in noteToInvoices)
            {
                m_noteToInvoiceDao.Delete(noteToInvoice);
            }

            // Delete NoteToOpportunity
            var noteToOpportunites = m_opportunityToNoteDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToOpportunity in noteToOpportunites)
            {
                m_opportunityToNoteDao.Delete(noteToOpportunity);
            }

            // Delete NoteToTask
            var noteToTasks = m_taskToNoteDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToTask in noteToTasks)
            {
                m_taskToNoteDao.Delete(noteToTask);
            }

            // Delete NoteToPhone
            var noteToPhones = m_noteToPhoneDao.GetQuery().Where(x => x.NoteId == note.Id);
            foreach (var noteToPhone in noteToPhones)
            {
                m_noteToPhoneDao.Delete(noteToPhone);
            }

            // The rows are loaded with ToList before being deleted, so the deletes do not run
            // while the query is still being read.
            var newNoteSharingMap = m_principalObjectSharingDao.GetQuery().Where(p => p.EntityId == note.Id && p.EntityType == typeof(Note).FullName).ToList();
            foreach (var noteSharingMap in newNoteSharingMap)
            {
                m_principalObjectSharingDao.Delete(noteSharingMap);
            }

            // NoteView
            var newNoteView = m_principalSharingMapDao.GetQuery().Where(p => p.EntityId == note.Id && p.EntityType == typeof(Note).FullName).ToList();
            foreach (var noteView in newNoteView)
            {
                m_principalSharingMapDao.Delete(noteView);
            }

            // The note row goes last, after all rows that refer to it have been removed.
            base.Delete(note);
        }

        /// <summary>
        /// Deletes all the given NoteListView instances.
        /// </summary>
        /// <param name="noteListViews">
        /// A list of NoteListView instances.
        /// </param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<NoteListView> noteListViews)
        {
            if(noteListViews == null)
                throw new ArgumentNullException(@"noteListViews", "The list of notes must not be null.");

            // Each item is looked up again by id, so entries that are already gone are skipped
            // without error.
            foreach (var note in noteListViews)
            {
                Delete(note.Id);
            }
        }

        /// <summary>
        /// Creates shared records.
        /// </summary>
        /// <param name="noteId">
        /// A Note ID.
        /// </param>
        /// <param name="userIds">
        /// A list of User IDs.
        /// </param>
        private void CreateSharedRecord(Guid noteId, IList<Guid> userIds)
        {
            // Add principal object sharing map for note
            if (noteId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(@"id", Resources.Shared.NoteId);
            }
            if (userIds == null)
            {
                throw new ArgumentNullException(@"userIds");
            }
            
            // The note must already be stored, because share rows refer to it by id. This is why
            // Save and Update call this method only after the base save or update.
            if(!m_objectDao.Exists(noteId))
            {
                throw new ArgumentOutOfRangeException(@"id", string.Format(Resources.Shared.NoteIdDoesNotExist, noteId));
            }
            // Diff the stored share rows against the requested users, so that only the changes are
            // written. For example, with stored {A, B} and requested {B, C}, C is inserted and A
            // is deleted.
            var existingNoteSharingMaps = m_principalObjectSharingDao.GetQuery().Where(p => p.EntityId == noteId && p.EntityType == typeof(Note).FullName).ToList();
            var existingPrincipalIds = existingNoteSharingMaps.Select(p => p.PrincipalId).ToList();
            var newPrincipalIds = userIds.Except(existingPrincipalIds); //insert case
            foreach (var principalId in newPrincipalIds)
            {
                var newSharingMap = new PrincipalObjectSharing(Resources.Shared.Read, principalId,
                                                            typeof(Note).FullName, noteId,
                                                            AccessRight.ReadWrite);
                m_principalObjectSharingDao.Save(newSharingMap);
            }

            // An empty userIds list removes every direct share for the note; a null list is
            // rejected above.
            var removedSharingMaps = existingNoteSharingMaps.Where(p => !userIds.Contains(p.PrincipalId)); //removed case
            foreach (var removedSharingMap in removedSharingMaps)
            {
                m_principalObjectSharingDao.Delete(removedSharingMap);
            }
        }

        #endregion

        #region Recreate Sharing 

        /// <summary>
        /// Save PrincipalSharingMap and Recreate the PrincipalSharingMap by the given users and override objects that save or update this entity. 
        /// </summary>
        /// <param name="noteId">
        /// A Note ID.
        /// </param>
        private void RecreatePrincipalSharingMap(Guid noteId)
        {
            // SingleOrDefault yields Guid.Empty when no note has this id and throws if more than
            // one does.
            var creator = m_objectDao.GetQuery().Where(p => p.Id == noteId).Select(p => p.OwnerId).SingleOrDefault();
            // The old view rows are read before the new set is built, so the insert and delete
            // steps below compare against the state as it was on entry.
            var oldSharingMaps = m_principalSharingMapDao.GetQuery().Where(p => p.EntityId == noteId && p.EntityType == typeof(Note).FullName).ToList();

            // A HashSet removes duplicates when a user reaches the note through several links or
            // is both an owner and a shared user.
            var userIds = new HashSet<Guid>();

            //add Contact that could be seen by this note users
            var contactIds =
                m_noteToContactDao.GetQuery().Where(n => n.NoteId == noteId).Select(n => n.ContactId).ToList();

            // Only active share rows of the matching entity type count. Contact ids were loaded
            // into a list first so that Contains can be turned into an IN filter.
            var contactSharedUsers = m_sharedEntityDao.GetQuery().Where(s => s.IsRemoved == false && (int)s.EntityType == (int)EntityType.Contact && contactIds.Contains(s.EntityId)).Select(s => s.UserId).ToList();
            foreach (var contactSharedUser in contactSharedUsers)
            {
                userIds.Add(contactSharedUser);
            }

            // The owners of linked contacts that are not removed also get to see the note.
            var contactUserIds = m_contactDao.GetQuery().Where(c => c.IsRemoved == false && contactIds.Contains(c.Id)).Select(c => c.OwnerId).ToList();
            foreach (var contactUserId in contactUserIds)
            {
                userIds.Add(contactUserId);
            }

            //add company that could be seen by this note users
            var companyIds =
                m_noteToCompanyDao.GetQuery().Where(n => n.NoteId == noteId).Select(n => n.CompanyId).ToList();

            var companySharedUsers = m_sharedEntityDao.GetQuery().Where(s => s.IsRemoved == false && (int)s.EntityType == (int)EntityType.Company && companyIds.Contains(s.EntityId)).Select(s => s.UserId).ToList();
            foreach (var companySharedUser in companySharedUsers)
            {
                userIds.Add(companySharedUser);
            }

            var companyUserIds = m_companyDao.GetQuery().Where(c => c.IsRemoved == false && companyIds.Contains(c.Id)).Select(c => c.OwnerId).ToList();
            foreach (var companyUserId in companyUserIds)
            {
                userIds.Add(companyUserId);
            }

            //add category that could be seen by this note users
            var categoryIds =
                m_noteToCategoryDao.GetQuery().Where(n => n.NoteId == noteId).Select(n => n.CategoryId).ToList();

            var categorySharedUsers = m_sharedEntityDao.GetQuery().Where(s => s.IsRemoved == false && (int)s.EntityType == (int)EntityType.Category && categoryIds.Contains(s.EntityId)).Select(s => s.UserId).ToList();
            foreach (var categorySharedUser in categorySharedUsers)
            {
                userIds.Add(categorySharedUser);
            }

            var categoryUserIds = m_categoryDao.GetQuery().Where(c => c.IsRemoved == false && categoryIds.Contains(c.Id)).Select(c => c.OwnerId).ToList();
            foreach (var categoryUserId in categoryUserIds)
            {
                userIds.Add(categoryUserId);
            }

            //add project that could be seen by this note users
            var projectIds =
                m_noteToProjectDao.GetQuery().Where(n => n.NoteId == noteId).Select(n => n.ProjectId).ToList();

            var projectSharedUsers = m_sharedEntityDao.GetQuery().Where(s => s.IsRemoved == false && (int)s.EntityType == (int)EntityType.Project && projectIds.Contains(s.EntityId)).Select(s => s.UserId).ToList();
            foreach (var projectSharedUser in projectSharedUsers)
            {
                userIds.Add(projectSharedUser);
            }

            var projectUserIds = m_projectDao.GetQuery().Where(c => c.IsRemoved == false && projectIds.Contains(c.Id)).Select(c => c.OwnerId).ToList();
            foreach (var projectUserId in projectUserIds)
            {
                userIds.Add(projectUserId);
            }

            //add user that could be seen by this note
            var sharedToUsers = m_principalObjectSharingDao.GetQuery().Where(p => p.EntityId == noteId && p.EntityType == typeof(Note).FullName).Select(p => p.PrincipalId).ToList();
            foreach (var sharedToUser in sharedToUsers)
            {
                userIds.Add(sharedToUser);
            }

            // The owner is removed after every source has been merged, so an owner who also shares
            // a linked contact, company, category or project still gets no separate view row. If
            // the note does not exist, creator is Guid.Empty and nothing is removed here.
            userIds.Remove(creator); 
            
            //do not able to share the note to admin or current user who is unable to login
            var unableLoginUserIds = m_queryService.LoadAllAdminOrDisabledUserIds();
            foreach (var unableLoginUserId in unableLoginUserIds)
            {
                userIds.Remove(unableLoginUserId);    
            }

            //save new PrincipalSharingMap
            var existingPrincipalIds = oldSharingMaps.Select(p => p.UserId).ToList();
            // Only users without an existing view row are inserted, so running this again with the
            // same links adds nothing. For example, with userIds {A, B, C} and existing rows for
            // {B, D}, rows are added for A and C.
            var newPrincipalIds = userIds.Except(existingPrincipalIds); //insert case
            foreach (var principalId in newPrincipalIds)
            {
                var newSharingMap = new PrincipalSharingMap(principalId, typeof(Note).FullName, noteId,
                                                            AccessRight.ReadWrite);
                m_principalSharingMapDao.Save(newSharingMap);
            }
            
            //delete old PrincipalSharingMap
            var removedSharingMaps = oldSharingMaps.Where(p => !userIds.Contains(p.UserId)); //removed case
            foreach (var removedPrincipalSharingMap in removedSharingMaps)
            {
                // Only drop a view row when the user has no direct share row for this entity;
                // users added through the note's own sharing list keep their map row even if it
                // would otherwise be removed. The check matches on principal and entity id only,
                // not on entity type.
                var existSharingMap = m_principalObjectSharingDao.GetQuery().Any(p => p.PrincipalId == removedPrincipalSharingMap.UserId && p.EntityId == removedPrincipalSharingMap.EntityId);
                if (!existSharingMap)
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
            }
        }

        /// <summary>
        /// Save PrincipalSharingMap and Recreate the PrincipalSharingMap by the given users and override objects that save or update this entity. 
        /// </summary>
        /// <param name="id">
        /// A Note ID.
        /// </param>
        /// <param name="reIndex">
        /// A boolean flag passed on to the base implementation.
        /// </param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            RecreatePrincipalSharingMap(id);
            base.RecreateSharing(id, reIndex);
        }

        #endregion

        /// <summary>
        /// Loads all notes belong to the given entity.
        /// </summary>
        /// <param name="entity">
        /// The entity the notes belong to.
        /// </param>
        /// <param name="deepView">
        /// A boolean flag to indicate the range to return.
        /// </param>
        /// <param name="pageSortFilter">
        /// An object of PageSortFilter that configures paging and sorting.
        /// </param>
        /// <returns>
        /// A list of NoteListView instances. Returns empty list if not found.
        /// </returns>
        [Transaction(ReadOnly = true)]
        public ListResponse<NoteListView> LoadAllListView(Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            // Both arguments are checked before dispatch. An entity type without a loader throws
            // instead of returning an empty list.
            if (entity == null)
            {
                throw new ArgumentNullException(@"entity");
            }
            if (pageSortFilter == null)
            {
                throw new ArgumentNullException(@"pageSortFilter");
            }

            switch (entity.EntityType)
            {
                case EntityType.Category:
                    return LoadAllListViewByCategoryId(entity.Id, pageSortFilter);
                case EntityType.Company:
                    return LoadAllListViewByCompanyId(entity.Id, deepView, pageSortFilter);
                case EntityType.Contact:
                    return LoadAllListViewByContactId(entity.Id, pageSortFilter);
                case EntityType.Project:
                    return LoadAllListViewByProjectId(entity.Id, pageSortFilter);
                case EntityType.Opportunity:
                    return LoadAllListViewByOpportunityId(entity.Id, pageSortFilter);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
