/*
 * Gives each task-related type its own dao, history dao and history service interface, plus a
 * service interface for the priority, status and type lists. Each interface only fixes the type
 * argument of a generic base, so callers get the base members typed to one stored class. The
 * history types, such as TaskStatusHistory, subclass the stored type and add the original id and
 * the operation. That is why each history dao is typed to them rather than to the stored class.
 */
using NHibernate.Linq;
using NHibernate.Transform;
using NHibernate;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// TaskAssigneeService takes this dao in its constructor and passes it to ObjectService, so its
    /// reads and writes run through whatever implements this interface. The attachment, reminder
    /// and tracking services do the same with their daos.
    /// </summary>
    public interface ITaskAssigneeDao : IObjectDao<TaskAssignee>
    {
    }

    public interface ITaskAssigneeHistoryDao : IObjectHistoryDao<TaskAssigneeHistory>
    {
    }

    public interface ITaskAssigneeHistoryService : IObjectHistoryService<TaskAssigneeHistory>
    {
    }

    public interface ITaskAttachmentDao : IObjectDao<TaskAttachment>
    {
    }

    public interface ITaskAttachmentHistoryDao : IObjectHistoryDao<TaskAttachmentHistory>
    {
    }

    public interface ITaskAttachmentHistoryService : IObjectHistoryService<TaskAttachmentHistory>
    {
    }

    /// <summary>
    /// Task is stored as an entity, so its dao extends the entity dao contract, as SMSMain and
    /// SavedSearch do. Its link and lookup types use the object dao contract instead.
    /// </summary>
    public interface ITaskDao : IEntityDao<Task>
    {
    }

    public interface ITaskHistoryDao : IObjectHistoryDao<TaskHistory>
    {
    }

    /// <summary>
    /// This history service extends the entity history contract, while every other history service
    /// in this file extends the object one.
    /// </summary>
    public interface ITaskHistoryService : IEntityHistoryService<TaskHistory>
    {
    }

    public interface ITaskPriorityDao : IObjectDao<TaskPriority>
    {
    }

    public interface ITaskPriorityHistoryDao : IObjectHistoryDao<TaskPriorityHistory>
    {
    }

    /// <summary>
    /// It also names the untyped IObjectHistoryService, so one instance fits where either the
    /// generic or the untyped history contract is asked for.
    /// </summary>
    public interface ITaskPriorityHistoryService : IObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskPriorityHistory>, PELDEBEX.ServerCluster.Object.IObjectHistoryService
    {
    }

    /// <summary>
    /// Lists the property service and each object service contract by name, so the same instance
    /// fits a parameter of any of them, typed or untyped, keyed by Guid or not.
    /// </summary>
    public interface ITaskPriorityService : IPropertyObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority, System.Guid>, PELDEBEX.ServerCluster.Object.IObjectService, PELDEBEX.ServerCluster.Object.IService
    {
    }

    public interface ITaskReminderDao : IObjectDao<TaskReminder>
    {
    }

    public interface ITaskReminderHistoryDao : IObjectHistoryDao<TaskReminderHistory>
    {
    }

    /// <summary>
    /// Like the priority history service, this one also names the untyped history contract.
    /// </summary>
    public interface ITaskReminderHistoryService : IObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskReminderHistory>, PELDEBEX.ServerCluster.Object.IObjectHistoryService
    {
    }

    public interface ITaskStatusDao : IObjectDao<TaskStatus>
    {
    }

    public interface ITaskStatusHistoryDao : IObjectHistoryDao<TaskStatusHistory>
    {
    }

    public interface ITaskStatusHistoryService : IObjectHistoryService<TaskStatusHistory>
    {
    }

    /// <summary>
    /// Task statuses carry a default flag, an order index and a name, and they are served through
    /// the same property-list contract as task priorities and types.
    /// </summary>
    public interface ITaskStatusService : IPropertyObjectService<TaskStatus>
    {
    }

    public interface ITaskTemplateDao : IObjectDao<TaskTemplate>
    {
    }

    public interface ITaskTemplateHistoryDao : IObjectHistoryDao<TaskTemplateHistory>
    {
    }

    public interface ITaskTemplateHistoryService : IObjectHistoryService<TaskTemplateHistory>
    {
    }

    public interface ITaskTemplateListDao : IObjectDao<TaskTemplateList>
    {
    }

    public interface ITaskTemplateListHistoryDao : IObjectHistoryDao<TaskTemplateListHistory>
    {
    }

    public interface ITaskTemplateListHistoryService : IObjectHistoryService<TaskTemplateListHistory>
    {
    }

    public interface ITaskToCalendarDao : IObjectDao<TaskToCalendar>
    {
    }

    public interface ITaskToCalendarHistoryDao : IObjectHistoryDao<TaskToCalendarHistory>
    {
    }

    public interface ITaskToCalendarHistoryService : IObjectHistoryService<TaskToCalendarHistory>
    {
    }

    /// <summary>
    /// Each link type from here to TaskToProject holds only a TaskId and one other item's Guid, and
    /// its dao, history dao and history service follow the pattern above.
    /// </summary>
    public interface ITaskToCompanyDao : IObjectDao<TaskToCompany>
    {
    }

    public interface ITaskToCompanyHistoryDao : IObjectHistoryDao<TaskToCompanyHistory>
    {
    }

    public interface ITaskToCompanyHistoryService : IObjectHistoryService<TaskToCompanyHistory>
    {
    }

    public interface ITaskToContactDao : IObjectDao<TaskToContact>
    {
    }

    public interface ITaskToContactHistoryDao : IObjectHistoryDao<TaskToContactHistory>
    {
    }

    public interface ITaskToContactHistoryService : IObjectHistoryService<TaskToContactHistory>
    {
    }

    public interface ITaskToDocumentDao : IObjectDao<TaskToDocument>
    {
    }

    public interface ITaskToDocumentHistoryDao : IObjectHistoryDao<TaskToDocumentHistory>
    {
    }

    public interface ITaskToDocumentHistoryService : IObjectHistoryService<TaskToDocumentHistory>
    {
    }

    public interface ITaskToEmailDao : IObjectDao<TaskToEmail>
    {
    }

    public interface ITaskToEmailHistoryDao : IObjectHistoryDao<TaskToEmailHistory>
    {
    }

    public interface ITaskToEmailHistoryService : IObjectHistoryService<TaskToEmailHistory>
    {
    }

    public interface ITaskToInvoiceDao : IObjectDao<TaskToInvoice>
    {
    }

    public interface ITaskToInvoiceHistoryDao : IObjectHistoryDao<TaskToInvoiceHistory>
    {
    }

    public interface ITaskToInvoiceHistoryService : IObjectHistoryService<TaskToInvoiceHistory>
    {
    }

    public interface ITaskToNoteDao : IObjectDao<TaskToNote>
    {
    }

    public interface ITaskToNoteHistoryDao : IObjectHistoryDao<TaskToNoteHistory>
    {
    }

    public interface ITaskToNoteHistoryService : IObjectHistoryService<TaskToNoteHistory>
    {
    }

    public interface ITaskToPhoneDao : IObjectDao<TaskToPhone>
    {
    }

    public interface ITaskToPhoneHistoryDao : IObjectHistoryDao<TaskToPhoneHistory>
    {
    }

    public interface ITaskToPhoneHistoryService : IObjectHistoryService<TaskToPhoneHistory>
    {
    }

    public interface ITaskToProjectDao : IObjectDao<TaskToProject>
    {
    }

    public interface ITaskToProjectHistoryDao : IObjectHistoryDao<TaskToProjectHistory>
    {
    }

    public interface ITaskToProjectHistoryService : IObjectHistoryService<TaskToProjectHistory>
    {
    }

    public interface ITaskTrackingDao : IObjectDao<TaskTracking>
    {
    }

    public interface ITaskTrackingHistoryDao : IObjectHistoryDao<TaskTrackingHistory>
    {
    }

    public interface ITaskTrackingHistoryService : IObjectHistoryService<TaskTrackingHistory>
    {
    }

    public interface ITaskTypeDao : IObjectDao<TaskType>
    {
    }

    public interface ITaskTypeHistoryDao : IObjectHistoryDao<TaskTypeHistory>
    {
    }

    public interface ITaskTypeHistoryService : IObjectHistoryService<TaskTypeHistory>
    {
    }

    /// <summary>
    /// Uses the same property-list contract as statuses and priorities; ProjectTypeService shows
    /// that base given an IsUsed check over the items that point to a type.
    /// </summary>
    public interface ITaskTypeService : IPropertyObjectService<TaskType>
    {
    }
}
