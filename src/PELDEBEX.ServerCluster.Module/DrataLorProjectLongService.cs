/*
 * Defines the client project contract and a service that implements it by mapping between the
 * client ProjectLong shape and the stored Project. Get reads the stored project, its relations
 * from the project, its status and its extension into one ProjectLong. Save and Update copy the
 * client fields onto a new or loaded Project through FromEntity, persist it, and then reconcile
 * relations and extension in SaveParts under the project's id. Save and Update run in
 * repeatable-read transactions and Get in a read-only one. LoadAllProjectIds passes straight
 * through to the injected project service's LoadBBLProjectIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// A project as a whole (ProjectLong): the project with its owner, members, business entities, properties and
    /// extra fields.
    /// </summary>
    public interface IProjectService
    {
        ProjectLong Get(Guid id);

        /// <summary>
        /// replicateMode is put into the call context and decides whether the caller's timestamp is
        /// kept; sendNotification is stored on the ProjectLong itself.
        /// </summary>
        ProjectLong Save(ProjectLong projectLong, bool sendNotification, bool replicateMode);

        ProjectLong Update(ProjectLong projectLong);

        void Delete(Guid id);

        IList<Guid> LoadAllProjectIds(string name);
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Keeps a ProjectLong: the stored project (IProjectDao), its members and business entities through entity
    /// relations from the project, its status as a property, and its extra fields.
    /// </summary>
    public class ProjectLongService : Client.IProjectService
    {
        private readonly IProjectDao _projectDao;
        private readonly IProjectStatusDao _projectStatusDao;
        private readonly IProjectTypeDao _projectTypeDao;
        private readonly IEntityRelationDao _entityRelationDao;
        /// <summary>
        /// A second project service, used here only to look up project ids by name.
        /// </summary>
        private readonly IProjectService _projectService;
        /// <summary>
        /// Supplies the extension DAO that loads and saves a project's extra fields keyed by the
        /// project id.
        /// </summary>
        private readonly IExtensionFactory _extensionFactory;

        public ProjectLongService(IProjectDao projectDao, IProjectStatusDao projectStatusDao, IProjectTypeDao projectTypeDao,
            IEntityRelationDao entityRelationDao, IProjectService projectService, IExtensionFactory extensionFactory)
        {
            _projectDao = projectDao;
            _projectStatusDao = projectStatusDao;
            _projectTypeDao = projectTypeDao;
            _entityRelationDao = entityRelationDao;
            _projectService = projectService;
            _extensionFactory = extensionFactory;
        }

        /// <summary>
        /// An unknown or removed id gives a ProjectLong whose Project is null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ProjectLong Get(Guid id)
        {
            var project = _projectDao.Get(id);
            // A removed project reads exactly like a missing one, so callers must check Project
            // for null rather than expect an exception.
            if (project == null || project.IsRemoved)
            {
                return new ProjectLong();
            }

            // Relations are read once and split by type below into member and business entities.
            var relations = Relations(id);
            // Null status, priority or type become Guid.Empty, PercentComplete narrows from
            // decimal to float, and AllowItemPanels crosses between two enum types by numeric
            // value, so both enums must keep the same numbers.
            var projectLong = new ProjectLong
            {
                Project = new Entity.Project
                {
                    Id = project.Id,
                    Timestamp = project.Timestamp,
                    CreatedBy = project.CreatedBy,
                    ModifiedBy = project.ModifiedBy,
                    Name = project.Name,
                    TicketId = project.TicketId,
                    Comment = project.Comment,
                    PercentComplete = (float)project.PercentComplete,
                    StartDate = project.StartDate,
                    DueDate = project.DueDate,
                    Status = project.Status?.Id ?? Guid.Empty,
                    Priority = project.Priority?.Id ?? Guid.Empty,
                    TypeId = project.Type?.Id ?? Guid.Empty,
                    AllowItemPanels = (Entity.ItemPanel)(int)project.AllowItemPanels,
                    AllowEditStatus = project.AllowEditStatus,
                    AllowEditPercentComplete = project.AllowEditPercentComplete,
                    AllowEditAll = project.AllowEditAll,
                    OwnerId = project.OwnerId
                },
                OwnerEntity = new Object.Entity(EntityType.User, project.OwnerId),
                MemberEntities = Entities(relations, EntityRelationType.Member),
                BusinessEntities = Entities(relations, EntityRelationType.Business),
                Properties = new Dictionary<Guid, Entity.ProjectProperty>(),
                Extension = _extensionFactory.ProjectExtensionDao.Load(id)
            };
            // Only the status goes into Properties, keyed by its id, so Properties stays empty for
            // a project without a status.
            if (project.Status != null)
            {
                projectLong.Properties[project.Status.Id] = new Entity.ProjectProperty
                {
                    Id = project.Status.Id, PropertyType = Entity.ProjectPropertyType.Status, Name = project.Status.Name,
                    IconIndex = project.Status.IconIndex, Complete = project.Status.Complete
                };
            }

            return projectLong;
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public ProjectLong Save(ProjectLong projectLong, bool sendNotification, bool replicateMode)
        {
            // Set in the call context ahead of _projectDao.Save so that the save already runs with
            // the replicate flag.
            ContextHeader.AddHeader("ReplicateMode", replicateMode);
            projectLong.SendNotification = sendNotification;
            // Save always maps onto a fresh Project, and the DAO returns the id it was stored
            // under.
            var project = FromEntity(projectLong, new Project());
            // A replicated save keeps the project's own time (the object listener leaves it); one that comes without
            // (a sync's new project) is stamped now. Any other save is stamped by the listener, which then also names the
            // calling user as creator and modifier (a stamped project counts there as a replicated one).
            if (replicateMode)
            {
                project.Timestamp = projectLong.Project.Timestamp == DateTime.MinValue ? new DateTimeSystem().UtcNowTrimed : projectLong.Project.Timestamp;
            }
            // The id is written back before SaveParts, which keys the relations and the extension
            // by it.
            projectLong.Project.Id = _projectDao.Save(project).Id;
            SaveParts(projectLong);
            return projectLong;
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public ProjectLong Update(ProjectLong projectLong)
        {
            // Update overwrites a loaded project, so any field that FromEntity does not copy keeps
            // its stored value.
            _projectDao.Update(FromEntity(projectLong, _projectDao.Get(projectLong.Project.Id)));
            SaveParts(projectLong);
            return projectLong;
        }

        [Transaction]
        public void Delete(Guid id)
        {
            // Only the project itself goes through the DAO; relations and extension are not
            // touched here.
            _projectDao.Delete(id);
        }

        public IList<Guid> LoadAllProjectIds(string name)
        {
            return _projectService.LoadBBLProjectIds(name);
        }

        /// <summary>
        /// Fills the given Project from the client entity and returns that same object.
        /// </summary>
        private Project FromEntity(ProjectLong source, Project project)
        {
            var entity = source.Project;
            project.Name = entity.Name;
            project.TicketId = entity.TicketId;
            project.Comment = entity.Comment;
            project.PercentComplete = (decimal)entity.PercentComplete;
            project.StartDate = entity.StartDate;
            project.DueDate = entity.DueDate;
            // Status and type are reloaded by id, and Guid.Empty clears them.
            project.Status = entity.Status == Guid.Empty ? null : _projectStatusDao.Get(entity.Status);
            project.Type = entity.TypeId == Guid.Empty ? null : _projectTypeDao.Get(entity.TypeId);
            project.AllowItemPanels = (ItemPanel)(int)entity.AllowItemPanels;
            project.AllowEditStatus = entity.AllowEditStatus;
            project.AllowEditPercentComplete = entity.AllowEditPercentComplete;
            project.AllowEditAll = entity.AllowEditAll;
            // OwnerEntity wins when present; otherwise the entity's own OwnerId is used.
            project.OwnerId = source.OwnerEntity?.Id ?? entity.OwnerId;
            // Who made and last changed it, where the caller names them (a sync names the users it pairs).
            project.CreatedBy = entity.CreatedBy == Guid.Empty ? project.CreatedBy : entity.CreatedBy;
            project.ModifiedBy = entity.ModifiedBy == Guid.Empty ? project.ModifiedBy : entity.ModifiedBy;
            return project;
        }

        /// <summary>
        /// Members and business entities are linked and unlinked as listed; the extra fields are stored under the
        /// project's id.
        /// </summary>
        private void SaveParts(ProjectLong projectLong)
        {
            var id = projectLong.Project.Id;
            // Stored relations are read before any change, so both passes below compare against
            // the state from before this call.
            var relations = Relations(id);
            // Each pass handles one relation type, and an entity matches a relation only when both
            // its type and its id agree.
            foreach (var (entities, type) in new[] { (projectLong.MemberEntities, EntityRelationType.Member), (projectLong.BusinessEntities, EntityRelationType.Business) })
            {
                // Unlinks stored relations of this type whose target is no longer listed; with
                // stored members A and B and listed B and C, A is deleted.
                foreach (var relation in relations.Where(r => r.Type == type && !entities.Any(e => e.EntityType == r.RightType && e.Id == r.RightId)))
                {
                    _entityRelationDao.Delete(relation);
                }
                // Links listed entities that have no stored relation of this type; in the same
                // example C is saved and B is left alone, and an entity listed twice is saved
                // twice because relations is not re-read.
                foreach (var entity in entities.Where(e => !relations.Any(r => r.Type == type && r.RightType == e.EntityType && r.RightId == e.Id)))
                {
                    _entityRelationDao.Save(new EntityRelation(EntityType.Project, id, entity.EntityType, entity.Id, type));
                }
            }

            // A null Extension leaves any stored extra fields unchanged.
            if (projectLong.Extension != null)
            {
                // The extension's Id is forced to the project's id, so a new project's fields land
                // under the id just assigned.
                projectLong.Extension.Id = id;
                _extensionFactory.ProjectExtensionDao.SaveOrUpdate(projectLong.Extension);
            }
        }

        private IList<EntityRelation> Relations(Guid id)
        {
            // Only live relations that start at this project, materialised once so the checks in
            // SaveParts work on a fixed list.
            return _entityRelationDao.GetQuery().Where(e => e.LeftType == EntityType.Project && e.LeftId == id && !e.IsRemoved).ToList();
        }

        private static IList<Object.Entity> Entities(IEnumerable<EntityRelation> relations, EntityRelationType type)
        {
            // Maps each relation of the given type to the entity on its right side, in relation
            // order.
            return relations.Where(r => r.Type == type).Select(r => new Object.Entity(r.RightType, r.RightId)).ToList();
        }
    }
}
