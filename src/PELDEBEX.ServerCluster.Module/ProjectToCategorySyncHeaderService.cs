/*
 * Builds sync headers for links from categories to projects, and sets up the history, message and
 * proxy services for project types. The header service queries entity relations through the
 * relation DAO and keeps only relations of type Link whose left side is a category and whose right
 * side is a project. It maps each one to a header keyed by relation id, taking the project from
 * the right id and the category from the left id. One overload selects relations by timestamp and
 * the other by a list of ids. The remaining classes hand their dependencies to their base classes.
 */
namespace PELDEBEX.ServerCluster.Module
{ 
    using System.Linq; 
    using System;
    using PELDEBEX.Utils.Common; 
    using PELDEBEX.ServerCluster.Core;
    using PELDEBEX.ServerCluster.Relation;
    using System.Collections.Generic;
    using Spring.Transaction.Interceptor;
    using System.Linq.Expressions; 
    using System.Reflection; 
    public class ProjectToCategorySyncHeaderService : IProjectToCategorySyncHeaderService, PELDEBEX.ServerCluster.Object.IObjectHeaderService<ProjectToCategorySyncHeader>
    {
        private readonly PELDEBEX.ServerCluster.Relation.IEntityRelationDao m_entityRelationDao; 

        public ProjectToCategorySyncHeaderService(PELDEBEX.ServerCluster.Relation.IEntityRelationDao entityRelationDao) { m_entityRelationDao = entityRelationDao; } 
        [TransactionAttribute(ReadOnly = true)] 
        public System.Collections.Generic.IDictionary<Guid, ProjectToCategorySyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            // The timestamp test is inclusive, so a relation stamped exactly at lastSyncedDateTime
            // is returned again. Removed relations are still returned, with IsRemoved set, so
            // callers also learn of deletions. ToDictionary throws ArgumentException if the query
            // yields the same Id twice.
            return  m_entityRelationDao.GetQuery()
                    .Where(e =>
                    e.Timestamp >= lastSyncedDateTime &&
                    e.LeftType == PELDEBEX.ServerCluster.Object.EntityType.Category &&
                    e.RightType == PELDEBEX.ServerCluster.Object.EntityType.Project &&
                    e.Type == PELDEBEX.ServerCluster.Object.EntityRelationType.Link)
                    .ToDictionary(e=>e.Id, e=>new ProjectToCategorySyncHeader { 
                                                                    Id = e.Id,
                                                                    ProjectId = e.RightId,
                                                                    CategoryId = e.LeftId,
                                                                    IsRemoved = e.IsRemoved,
                                                                    LastUpdate = e.Timestamp
                                                                    });
        } 
        
        
        [TransactionAttribute(ReadOnly = true)] 
        public System.Collections.Generic.IDictionary<Guid, ProjectToCategorySyncHeader> LoadAll(IList<Guid> idList)
        {
            Dictionary<Guid, ProjectToCategorySyncHeader> dictionary = new Dictionary<System.Guid, ProjectToCategorySyncHeader>();
            // The id list is split with a size of 2000, and each part gets its own query. This
            // keeps the Contains list that is sent to the query bounded.
            foreach (IList<Guid> tempIdList in idList.Split<Guid>(2000))
            {
                foreach (PELDEBEX.ServerCluster.Relation.EntityRelation e in m_entityRelationDao.GetQuery().Where(r =>
                tempIdList.Contains(r.Id) &&
                r.LeftType == PELDEBEX.ServerCluster.Object.EntityType.Category &&
                r.RightType == PELDEBEX.ServerCluster.Object.EntityType.Project &&
                r.Type == PELDEBEX.ServerCluster.Object.EntityRelationType.Link))
                {
                    // Writing through the indexer means an id that appears in more than one part
                    // overwrites the earlier entry instead of throwing. Ids that match no
                    // category-to-project link are simply left out of the result.
                    dictionary[e.Id] = new ProjectToCategorySyncHeader
                    {
                        Id = e.Id,
                        ProjectId = e.RightId,
                        CategoryId = e.LeftId,
                        IsRemoved = e.IsRemoved,
                        LastUpdate = e.Timestamp
                    };
                }
            }
            return dictionary;
        } 
     }
    
    public class ProjectTypeHistoryService : PELDEBEX.ServerCluster.Object.ObjectHistoryService<ProjectTypeHistory>, PELDEBEX.ServerCluster.Module.IProjectTypeHistoryService
    {
        /// <summary>
        /// The base constructor needs the generic history DAO interface. The cast fails at runtime
        /// if the supplied DAO does not implement it.
        /// </summary>
        public ProjectTypeHistoryService(IProjectTypeHistoryDao projectTypeHistoryDao) : base((PELDEBEX.ServerCluster.Object.IObjectHistoryDao<ProjectTypeHistory>)projectTypeHistoryDao) { }
    }
    public class ProjectTypeMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService
    {
        public ProjectTypeMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService) : base(permissionService) 
        { 
        } 
        /// <summary>
        /// All messages from this service are tagged with the ProjectType message type.
        /// </summary>
        protected override PELDEBEX.ServerCluster.Core.MessageType MessageType => PELDEBEX.ServerCluster.Core.MessageType.ProjectType; 
    }
    public class ProjectTypeServiceProxy : PELDEBEX.ServerCluster.Object.PropertyObjectServiceProxy<ProjectType, IProjectTypeService, PELDEBEX.ServerCluster.Object.IObjectMessageService>, PELDEBEX.ServerCluster.Module.IProjectTypeService
    {
        public ProjectTypeServiceProxy(IProjectTypeService projectTypeService, PELDEBEX.ServerCluster.Object.IObjectMessageService objectMessageService) : base(projectTypeService, objectMessageService) 
        { 
        } 
        /// <summary>
        /// The name lookup goes straight to the object service held by the base class, without
        /// involving the message service.
        /// </summary>
        public ProjectType GetByName(string name) =>  m_objectService.GetByName(name); 
    }
}
