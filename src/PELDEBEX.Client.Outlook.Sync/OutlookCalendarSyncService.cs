/*
 * Adapts the generic sync service to calendar items. It supplies the entity type and external
 * names from resources, and the display name of each side: the Outlook entry's subject and the
 * jalneLix calendar's subject. It also builds the Outlook-side sync headers that the base class
 * records. Both header builders work in the same order: take a default header from the inherited
 * header service, cast it to OutlookSyncCalendarHeader, fill in the id, last update, removed flag
 * and folder id, then hand it back to that same service to wrap as an entity header. Because of
 * the cast, the header service passed in must produce calendar headers, or an InvalidCastException
 * is thrown.
 */
using PELDEBEX.Client.Outlook;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Outlook;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Client.Global.System_Constant_cs;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Directory: OutlookCalendarSyncService.cs 
    /// Description:出口日历同步服务
    /// </summary>
	public class OutlookCalendarSyncService : SyncService<OutlookEntryId, OutlookSyncJalneLixCalendar, OutlookSyncCalendar>, IOutlookCalendarSyncService
    {
        #region 构造函数
        /// <summary>
        /// Function: 构造函数
        /// </summary>
        /// <param name="outlookCalendarConverter">出口日历备份类</param>
        /// <param name="outlookSyncJalneLixCalendarService">出口流日历服务</param>
        /// <param name="outlookSyncCalendarService">出口同步日历服务</param>
        /// <param name="outlookSyncCalendarHeaderService">出口同步日历头服务</param>
        public OutlookCalendarSyncService(IOutlookCalendarConverter outlookCalendarConverter, IOutlookSyncJalneLixCalendarService outlookSyncJalneLixCalendarService, IOutlookSyncCalendarService outlookSyncCalendarService, IOutlookCalendarSyncHeaderService outlookSyncCalendarHeaderService) : base(outlookCalendarConverter, outlookSyncJalneLixCalendarService, outlookSyncCalendarService, outlookSyncCalendarHeaderService) { }
        #endregion

        #region 属性
        /// <summary>
        /// 获取 同步实体类型名
        /// </summary>
        protected override string EntityType => Resources.OutlookCalendarSynchronization_Calendar;

        /// <summary>
        /// 获取 外部名称
        /// </summary>
        protected override string ExternalName => Resources.Outlook_CalendarName;
        #endregion

        #region 获取值
        /// <summary>
        /// Function: 获取外部实体的显示名
        /// </summary>
        /// <param name="externalEntity">外部实体</param>
        /// <returns></returns>
        protected override string GetDisplayName(OutlookSyncCalendar externalEntity) => externalEntity?.OutlookCalendar.Subject;

        /// <summary>
        /// Function: 获取信息流实体的显示名
        /// </summary>
        /// <param name="jalneLixEntity">信息流实体</param>
        /// <returns></returns>
        protected override string GetDisplayName(OutlookSyncJalneLixCalendar jalneLixEntity) => jalneLixEntity?.Entity?.Calendar?.Subject;
        #endregion

        #region 创建
        /// <summary>
        /// Function: 创建外部被删除的实体头
        /// </summary>
        /// <param name="entityHeader">实体的头</param>
        /// <param name="deleteSuccess">删除是否成功</param>
        /// <returns>外部同步实体头</returns>
        protected override EntityHeader<OutlookEntryId> CreateExternalRemovedEntityHeader(EntityHeader<OutlookEntryId> entityHeader, bool deleteSuccess)
        {
            // A new header is built rather than editing the one passed in, and only the id and
            // last update are copied from it. IsRemoved reflects whether the delete succeeded, so
            // a failed delete yields a header still marked as present.
            var externalSyncHeader = (OutlookSyncCalendarHeader) m_syncHeaderService.CreateDefaultExternalSyncHeader();
            externalSyncHeader.Id = entityHeader.Id;
            externalSyncHeader.LastUpdate = entityHeader.LastUpdate;
            externalSyncHeader.IsRemoved = deleteSuccess;

            // The folder id is known only when the incoming header is an Outlook header that
            // carries a calendar sync header; otherwise the folder id stays at whatever the
            // default header holds.
            if (entityHeader is OutlookEntityHeader<OutlookEntryId> outlookEntityHeader
                && outlookEntityHeader.SyncHeader is OutlookSyncCalendarHeader outlookCalendarOutlookHeader)
            {
                externalSyncHeader.FolderId = outlookCalendarOutlookHeader.FolderId;
            }

            return m_syncHeaderService.CreateExternalEntityHeader(externalSyncHeader);
        }

        /// <summary>
        /// Function: 创建外部的Outlook同步头
        /// </summary>
        /// <param name="externalEntity">外部实体</param>
        /// <returns></returns>
        protected override EntityHeader<OutlookEntryId> CreateExternalSyncHeader(OutlookSyncCalendar externalEntity)
        {
            // Describes an entity read from Outlook as present. Its timestamp becomes LastUpdate
            // and the folder comes from its entry, so both externalEntity and its Entry must be
            // non-null.
            var outlookCalendarHeader = (OutlookSyncCalendarHeader) m_syncHeaderService.CreateDefaultExternalSyncHeader();
            outlookCalendarHeader.Id = externalEntity.Id;
            outlookCalendarHeader.LastUpdate = externalEntity.Timestamp;
            outlookCalendarHeader.IsRemoved = false;
            outlookCalendarHeader.FolderId = externalEntity.Entry.FolderId;
            return m_syncHeaderService.CreateExternalEntityHeader(outlookCalendarHeader);
        }

        #endregion
    }
}
