/*
 * Loads an account's calendar headers from the calendar sync service and tracks the highest header
 * timestamp seen. The original header info's LastLoadMaxCalendarTimestamp is passed as the load's
 * starting point. The updating header info collects the new maximum. GetDistinctions supplies the
 * UId used to tell headers apart.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncJalneLixHeaderService : DefaultSyncJalneLixHeaderService<Guid, JalneLixCalendarHeader, JalneLixCalendarSyncHeaderInfo>, IMicrosoft365CalendarSyncJalneLixHeaderService
    {
        #region Fields...

        private ICalendarSyncService m_calendarSyncService;

        #endregion

        #region Constructors...

        public Microsoft365CalendarSyncJalneLixHeaderService(ICalendarSyncService calendarSyncService)
            : base()
        {
            m_calendarSyncService = calendarSyncService;
        }

        #endregion

        #region Implementations...

        public override async Task<IDictionary<Guid, JalneLixCalendarHeader>> LoadAllJalneLixHeaders(AccountBase account, JalneLixCalendarSyncHeaderInfo originalBaseSyncHeaderInfo, JalneLixCalendarSyncHeaderInfo updatingBaseSyncHeaderInfo)
        {
            IList<JalneLixCalendarHeader> originalJalneLixHeaderIds = await m_calendarSyncService.LoadAllHeadersWithoutExceptions(account.OwnerId, originalBaseSyncHeaderInfo.LastLoadMaxCalendarTimestamp);
            IDictionary<Guid, JalneLixCalendarHeader> allCalendarHeaders = new Dictionary<Guid, JalneLixCalendarHeader>();
            foreach (JalneLixCalendarHeader item in originalJalneLixHeaderIds)
            {
                // The updating value is only ever raised. With a prior value of 100 and headers
                // stamped 90, 120 and 110, it ends at 120; with no headers it keeps its prior
                // value.
                if (item.Timestamp > updatingBaseSyncHeaderInfo.LastLoadMaxCalendarTimestamp)
                {
                    updatingBaseSyncHeaderInfo.LastLoadMaxCalendarTimestamp = item.Timestamp;
                }
                // Dictionary.Add throws ArgumentException if two headers share an Id, so the
                // loaded list must hold each Id once.
                allCalendarHeaders.Add(item.Id, item);
            }
            return allCalendarHeaders;
        }

        /// <summary>
        /// Returns a list holding the header's UId, or an empty list when UId is null, empty or
        /// whitespace.
        /// </summary>
        public override IList<String> GetDistinctions(JalneLixCalendarHeader currentJalneLixHeader)
        {
            IList<String> uids = new List<String>();
            if (!String.IsNullOrWhiteSpace(currentJalneLixHeader.UId))
            {
                uids.Add(currentJalneLixHeader.UId);
            }
            return uids;
        }

        #endregion
    }
}
