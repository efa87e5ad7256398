using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The project service behind the project controllers and the sync services that find a
    /// project by its name.
    /// </summary>
    public class ProjectService : EntityService<Project, ProjectListView, ProjectIndex>, IProjectService
    {
        public ProjectService(IProjectDao projectDao, IIndexDao indexDao, IQueryService queryService, IDateTime dateTime)
            : base(projectDao, indexDao, queryService, dateTime)
        {
        }

        protected override Expression<Func<Project, ProjectListView>> EntityToListView()
        {
            return entity => new ProjectListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Name = entity.Name,
                TicketId = entity.TicketId,
                Comment = entity.Comment,
                PercentComplete = entity.PercentComplete,
                Type = entity.Type,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }

        /// <summary>
        /// The ids of the live projects with exactly this name.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Guid> LoadBBLProjectIds(string name)
        {
            return m_objectDao.GetQuery().Where(project => !project.IsRemoved && project.Name == name).Select(project => project.Id).ToList();
        }

        /// <summary>
        /// The id of the first live project with this name, or Guid.Empty when there is none.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public Guid GetProjectIdByName(string name)
        {
            return LoadBBLProjectIds(name).FirstOrDefault();
        }
    }
}
