using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IInvoiceSyncHeaderService : IEntityHeaderService<InvoiceSyncHeader>
    {
    }

    public interface IOpportunityTypeService : IPropertyObjectService<OpportunityType>
    {
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The stored task assignees, through the plain object service.
    /// </summary>
    public class TaskAssigneeService : ObjectService<TaskAssignee>, ITaskAssigneeService
    {
        public TaskAssigneeService(ITaskAssigneeDao taskAssigneeDao) : base(taskAssigneeDao)
        {
        }
    }

    /// <summary>
    /// The stored task attachments, through the plain object service.
    /// </summary>
    public class TaskAttachmentService : ObjectService<TaskAttachment>, ITaskAttachmentService
    {
        public TaskAttachmentService(ITaskAttachmentDao taskAttachmentDao) : base(taskAttachmentDao)
        {
        }
    }

    /// <summary>
    /// The stored task reminders, through the plain object service.
    /// </summary>
    public class TaskReminderService : ObjectService<TaskReminder>, ITaskReminderService
    {
        public TaskReminderService(ITaskReminderDao taskReminderDao) : base(taskReminderDao)
        {
        }
    }

    /// <summary>
    /// The stored task trackings, through the plain object service.
    /// </summary>
    public class TaskTrackingService : ObjectService<TaskTracking>, ITaskTrackingService
    {
        public TaskTrackingService(ITaskTrackingDao taskTrackingDao) : base(taskTrackingDao)
        {
        }
    }

    /// <summary>
    /// The stored opportunity assignees, through the plain object service.
    /// </summary>
    public class OpportunityAssigneeService : ObjectService<OpportunityAssignee>, IOpportunityAssigneeService
    {
        public OpportunityAssigneeService(IOpportunityAssigneeDao opportunityAssigneeDao) : base(opportunityAssigneeDao)
        {
        }
    }

    /// <summary>
    /// The stored links of opportunities to documents, through the plain object service.
    /// </summary>
    public class OpportunityToDocumentService : ObjectService<OpportunityToDocument>, IOpportunityToDocumentService
    {
        public OpportunityToDocumentService(IOpportunityToDocumentDao opportunityToDocumentDao) : base(opportunityToDocumentDao)
        {
        }
    }

    /// <summary>
    /// The project types, kept like the other named property lists.
    /// </summary>
    public class ProjectTypeService : PropertyObjectService<ProjectType>, IProjectTypeService
    {
        private readonly IProjectDao _projectDao;

        public ProjectTypeService(IProjectTypeDao projectTypeDao, IProjectDao projectDao) : base(projectTypeDao)
        {
            _projectDao = projectDao;
        }

        public ProjectType GetByName(string name)
        {
            return System.Linq.Queryable.FirstOrDefault(m_objectDao.GetQuery(), type => type.Name == name);
        }

        /// <summary>
        /// A type counts as used while any project still points to it.
        /// </summary>
        public override bool IsUsed(System.Guid id)
        {
            return id != System.Guid.Empty && System.Linq.Queryable.Any(_projectDao.GetQuery(), project => project.Type.Id == id);
        }
    }
}
