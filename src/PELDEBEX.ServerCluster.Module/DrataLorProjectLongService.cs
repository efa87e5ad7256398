using System;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Client
{
    /// <summary>
    /// A project as a whole (ProjectLong): the project with its owner and extra fields.
    /// </summary>
    public interface IProjectService
    {
        ProjectLong Get(Guid id);
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Reads a ProjectLong from the stored project (IProjectDao) and its extra fields.
    /// </summary>
    public class ProjectLongService : Client.IProjectService
    {
        private readonly IProjectDao _projectDao;
        private readonly IExtensionFactory _extensionFactory;

        public ProjectLongService(IProjectDao projectDao, IExtensionFactory extensionFactory)
        {
            _projectDao = projectDao;
            _extensionFactory = extensionFactory;
        }

        /// <summary>
        /// An unknown or removed id gives a ProjectLong whose Project is null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ProjectLong Get(Guid id)
        {
            var project = _projectDao.Get(id);
            if (project == null || project.IsRemoved)
            {
                return new ProjectLong();
            }

            return new ProjectLong
            {
                Project = new Entity.Project
                {
                    Id = project.Id,
                    Name = project.Name,
                    TicketId = project.TicketId,
                    Comment = project.Comment,
                    PercentComplete = (float)project.PercentComplete,
                    StartDate = project.StartDate,
                    DueDate = project.DueDate,
                    Status = project.Status?.Id ?? Guid.Empty,
                    Priority = project.Priority?.Id ?? Guid.Empty,
                    TypeId = project.Type?.Id ?? Guid.Empty,
                    OwnerId = project.OwnerId
                },
                OwnerEntity = new Object.Entity(Object.EntityType.User, project.OwnerId),
                Extension = _extensionFactory.ProjectExtensionDao.Load(id)
            };
        }
    }
}
