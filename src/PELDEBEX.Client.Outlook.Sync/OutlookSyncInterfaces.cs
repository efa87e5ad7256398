/*
 * Marker interfaces that close generic sync contracts for the calendar, category, contact and
 * e-mail types, and most of them add no members. Outlook-side contracts are keyed by
 * OutlookEntryId and JalneLix-side ones by Guid. The same generic contract therefore yields one
 * distinct interface per entity type and side.
 */
using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    // The contracts of the Outlook sync's components, each as its implementation and its callers use it:
    // per entity one sync link, its converter, its header pairing, the Outlook side and the JalneLix side.

    public interface IOutlookCalendarSyncService : ISyncService { }
    public interface IOutlookCategorySyncService : ISyncService { }
    public interface IOutlookContactSyncService : ISyncService { }
    public interface IOutlookEmailSyncService : ISyncService { }

    /// <summary>
    /// Each converter's type arguments are the Outlook id type, then the JalneLix sync entity, then
    /// the Outlook sync entity of the same type.
    /// </summary>
    public interface IOutlookCalendarConverter : ISyncEntityConvertService<OutlookEntryId, OutlookSyncJalneLixCalendar, OutlookSyncCalendar> { }
    public interface IOutlookCategoryConverter : ISyncEntityConvertService<OutlookEntryId, OutlookSyncJalneLixCategory, OutlookSyncCategory> { }
    public interface IOutlookContactConverter : ISyncEntityConvertService<OutlookEntryId, OutlookSyncJalneLixContact, OutlookSyncContact> { }
    public interface IOutlookEmailConverter : ISyncEntityConvertService<OutlookEntryId, OutlookSyncJalneLixEmail, OutlookSyncEmail> { }

    public interface IOutlookCalendarSyncHeaderService : ISyncHeaderService<OutlookEntryId> { }
    public interface IOutlookCategorySyncHeaderService : ISyncHeaderService<OutlookEntryId> { }
    public interface IOutlookContactSyncHeaderService : ISyncHeaderService<OutlookEntryId> { }
    public interface IOutlookEmailSyncHeaderService : ISyncHeaderService<OutlookEntryId> { }

    /// <summary>
    /// These close ISyncEntityService over OutlookEntryId, and the JalneLix counterparts below
    /// close the same contract over Guid.
    /// </summary>
    public interface IOutlookSyncCalendarService : ISyncEntityService<OutlookEntryId, OutlookSyncCalendar> { }
    public interface IOutlookSyncCategoryService : ISyncEntityService<OutlookEntryId, OutlookSyncCategory> { }
    public interface IOutlookSyncContactService : ISyncEntityService<OutlookEntryId, OutlookSyncContact> { }
    public interface IOutlookSyncEmailService : ISyncEntityService<OutlookEntryId, OutlookSyncEmail> { }

    /// <summary>
    /// The Outlook header services take only the header type as an argument, unlike the JalneLix
    /// header services below, which also take the Guid key.
    /// </summary>
    public interface IOutlookSyncCalendarHeaderService : IOutlookSyncEntityHeaderService<OutlookSyncCalendarHeader> { }
    public interface IOutlookSyncCategoryHeaderService : IOutlookSyncEntityHeaderService<OutlookSyncCategoryHeader> { }
    public interface IOutlookSyncContactHeaderService : IOutlookSyncEntityHeaderService<OutlookSyncContactHeader> { }
    public interface IOutlookSyncEmailHeaderService : IOutlookSyncEntityHeaderService<OutlookSyncEmailHeader> { }

    /// <summary>
    /// Only calendar, category and contact have a JalneLix entity service contract here, while all
    /// four types have JalneLix header service contracts.
    /// </summary>
    public interface IOutlookSyncJalneLixCalendarService : ISyncEntityService<Guid, OutlookSyncJalneLixCalendar> { }
    public interface IOutlookSyncJalneLixCategoryService : ISyncEntityService<Guid, OutlookSyncJalneLixCategory> { }
    public interface IOutlookSyncJalneLixContactService : ISyncEntityService<Guid, OutlookSyncJalneLixContact> { }

    /// <summary>
    /// The JalneLix header services use the server cluster's sync header types, keyed by Guid.
    /// </summary>
    public interface IOutlookSyncJalneLixCalendarHeaderService : ISyncEntityHeaderService<Guid, CalendarSyncHeader> { }
    public interface IOutlookSyncJalneLixCategoryHeaderService : ISyncEntityHeaderService<Guid, CategorySyncHeader> { }
    public interface IOutlookSyncJalneLixContactHeaderService : ISyncEntityHeaderService<Guid, ContactSyncHeader> { }
    public interface IOutlookSyncJalneLixEmailHeaderService : ISyncEntityHeaderService<Guid, EmailSyncHeader> { }

    /// <summary>
    /// Contact is the only type here with a header id pair service contract.
    /// </summary>
    public interface IOutlookSyncContactHeaderIdPairService : ISyncHeaderIdPairService<OutlookEntryId> { }

    /// <summary>The id pairs of one entity type, cached per user and kept on the server.</summary>
    public interface IOutlookSyncEntityHeaderIdPairRepositoryService<TEntityHeaderPair> : ISyncHeaderIdPairRepositoryService<OutlookEntryId, TEntityHeaderPair>
        where TEntityHeaderPair : OutlookSyncEntityHeaderPair
    {
    }

    /// <summary>
    /// The calendar repository contract also takes IOutlookStoreIdChecker, so an implementation
    /// must provide the members of both.
    /// </summary>
    public interface IOutlookSyncCalendarHeaderIdPairRepositoryService : IOutlookSyncEntityHeaderIdPairRepositoryService<OutlookSyncCalendarHeaderPair>, IOutlookStoreIdChecker { }

    /// <summary>Raises the sync's progress as the desktop client's account-sync events.</summary>
    public interface IOutlookJalneLixModuleEventProgress : IProgress<AsyncRequestProgress> { }
}
