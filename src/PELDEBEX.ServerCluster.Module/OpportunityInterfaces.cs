/*
 * Declares one empty interface per opportunity-related type, each binding a generic DAO or service
 * contract to a concrete entity, link, reminder, stage or history type. Plain link and property
 * types use IObjectDao, Opportunity itself uses IEntityDao, and each history row type gets its own
 * IObjectHistoryDao. None of these interfaces adds members, so every operation comes from the
 * generic base it extends.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Assignee rows are OpportunityAssignee objects holding a UserView; their history counterpart,
    /// OpportunityAssigneeHistory, adds OriginalId and Operation to the same fields.
    /// </summary>
    public interface IOpportunityAssigneeDao : IObjectDao<OpportunityAssignee>
    {
    }

    public interface IOpportunityAssigneeHistoryDao : IObjectHistoryDao<OpportunityAssigneeHistory>
    {
    }

    public interface IOpportunityAssigneeHistoryService : IObjectHistoryService<OpportunityAssigneeHistory>
    {
    }

    public interface IOpportunityAttachmentDao : IObjectDao<OpportunityAttachment>
    {
    }

    public interface IOpportunityAttachmentHistoryDao : IObjectHistoryDao<OpportunityAttachmentHistory>
    {
    }

    public interface IOpportunityAttachmentHistoryService : IObjectHistoryService<OpportunityAttachmentHistory>
    {
    }

    /// <summary>
    /// Opportunity is the only type here bound to IEntityDao rather than IObjectDao, while its
    /// history DAO below still uses the object-level IObjectHistoryDao.
    /// </summary>
    public interface IOpportunityDao : IEntityDao<Opportunity>
    {
    }

    public interface IOpportunityHistoryDao : IObjectHistoryDao<OpportunityHistory>
    {
    }

    /// <summary>
    /// The history service for Opportunity uses IEntityHistoryService, whereas the assignee,
    /// attachment, reminder, stage and company history services use IObjectHistoryService.
    /// </summary>
    public interface IOpportunityHistoryService : IEntityHistoryService<OpportunityHistory>
    {
    }

    /// <summary>
    /// Binds the message service to both the entity and its list view; OpportunityMessage carries
    /// an OpportunityListView together with an EntityMessageType.
    /// </summary>
    public interface IOpportunityMessageService : IEntityMessageService<Opportunity, OpportunityListView>
    {
    }

    /// <summary>
    /// Reminder rows hold a ReminderType and a TimeBeforeStart in minutes, the value the service's
    /// Snooze method rewrites.
    /// </summary>
    public interface IOpportunityReminderDao : IObjectDao<OpportunityReminder>
    {
    }

    public interface IOpportunityReminderHistoryDao : IObjectHistoryDao<OpportunityReminderHistory>
    {
    }

    public interface IOpportunityReminderHistoryService : IObjectHistoryService<OpportunityReminderHistory>
    {
    }

    public interface IOpportunityStageDao : IObjectDao<OpportunityStage>
    {
    }

    public interface IOpportunityStageHistoryDao : IObjectHistoryDao<OpportunityStageHistory>
    {
    }

    public interface IOpportunityStageHistoryService : IObjectHistoryService<OpportunityStageHistory>
    {
    }

    /// <summary>
    /// Stage is the one type here given an IPropertyObjectService, alongside its plain DAO and
    /// history contracts.
    /// </summary>
    public interface IOpportunityStageService : IPropertyObjectService<OpportunityStage>
    {
    }

    public interface IOpportunityToCalendarDao : IObjectDao<OpportunityToCalendar>
    {
    }

    public interface IOpportunityToCalendarHistoryDao : IObjectHistoryDao<OpportunityToCalendarHistory>
    {
    }

    public interface IOpportunityToCompanyDao : IObjectDao<OpportunityToCompany>
    {
    }

    public interface IOpportunityToCompanyHistoryDao : IObjectHistoryDao<OpportunityToCompanyHistory>
    {
    }

    public interface IOpportunityToCompanyHistoryService : IObjectHistoryService<OpportunityToCompanyHistory>
    {
    }

    public interface IOpportunityToContactDao : IObjectDao<OpportunityToContact>
    {
    }

    public interface IOpportunityToContactHistoryDao : IObjectHistoryDao<OpportunityToContactHistory>
    {
    }

    public interface IOpportunityToDocumentDao : IObjectDao<OpportunityToDocument>
    {
    }

    public interface IOpportunityToDocumentHistoryDao : IObjectHistoryDao<OpportunityToDocumentHistory>
    {
    }

    public interface IOpportunityToEmailDao : IObjectDao<OpportunityToEmail>
    {
    }

    public interface IOpportunityToEmailHistoryDao : IObjectHistoryDao<OpportunityToEmailHistory>
    {
    }

    public interface IOpportunityToInvoiceDao : IObjectDao<OpportunityToInvoice>
    {
    }

    public interface IOpportunityToInvoiceHistoryDao : IObjectHistoryDao<OpportunityToInvoiceHistory>
    {
    }

    public interface IOpportunityToNoteDao : IObjectDao<OpportunityToNote>
    {
    }

    public interface IOpportunityToNoteHistoryDao : IObjectHistoryDao<OpportunityToNoteHistory>
    {
    }

    /// <summary>
    /// Phone, project and task links each hold the opportunity id plus one other id, and their
    /// history rows add OriginalId and Operation on top of those two ids.
    /// </summary>
    public interface IOpportunityToPhoneDao : IObjectDao<OpportunityToPhone>
    {
    }

    public interface IOpportunityToPhoneHistoryDao : IObjectHistoryDao<OpportunityToPhoneHistory>
    {
    }

    public interface IOpportunityToProjectDao : IObjectDao<OpportunityToProject>
    {
    }

    public interface IOpportunityToProjectHistoryDao : IObjectHistoryDao<OpportunityToProjectHistory>
    {
    }

    public interface IOpportunityToTaskDao : IObjectDao<OpportunityToTask>
    {
    }

    public interface IOpportunityToTaskHistoryDao : IObjectHistoryDao<OpportunityToTaskHistory>
    {
    }

    public interface IOpportunityTrackingDao : IObjectDao<OpportunityTracking>
    {
    }

    public interface IOpportunityTrackingHistoryDao : IObjectHistoryDao<OpportunityTrackingHistory>
    {
    }

    public interface IOpportunityTypeDao : IObjectDao<OpportunityType>
    {
    }

    public interface IOpportunityTypeHistoryDao : IObjectHistoryDao<OpportunityTypeHistory>
    {
    }
}
