/*
 * Specializes the shared sync engine entity service for Microsoft 365 calendar events by binding
 * its generic types: Guid-keyed local calendars against string-keyed external events. The five
 * collaborating services go straight to the base class. It supplies the external source name and
 * builds display names for both sides as start time, a dash, then the subject.
 */
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncEngineEntityService : DefaultSyncEngineEntityService<System.Guid, JalneLixCalendarHeader, JalneLixCalendar, string, Microsoft365EventHeader, Microsoft365Event, Microsoft365CalendarSyncEntityState, Microsoft365CalendarSyncInfo>, IMicrosoft365CalendarSyncEngineEntityService
    {
        public Microsoft365CalendarSyncEngineEntityService(IMicrosoft365CalendarSyncAccountInfoService accountInfoService,
            IMicrosoft365CalendarSyncJalneLixEntityService syncJalneLixEntityService,
            IMicrosoft365CalendarSyncExternalEntityService syncExternalEntityService,
            IMicrosoft365CalendarSyncEngineConvertService syncEngineConvertService,
            IMicrosoft365CalendarSyncEngineEntityStateService syncEngineEntityStateService) :
            base(accountInfoService, syncJalneLixEntityService, syncExternalEntityService, syncEngineConvertService, syncEngineEntityStateService)
        {
        }

        protected override string ExternalSourceName => Constants.ExternalSourceName365;

        /// <summary>
        /// Both overloads produce the same "start - subject" shape so local and external entries
        /// read alike. The local one reads through CalendarLong.Calendar and the external one
        /// through Event.
        /// </summary>
        protected override string GetDisplayName(JalneLixCalendar jalneLixEntity) => $"{jalneLixEntity.CalendarLong.Calendar.StartTime} - {jalneLixEntity.CalendarLong.Calendar.Subject}";
        protected override string GetDisplayName(Microsoft365Event externalEntity) => externalEntity.Event.Start.DateTime + " - " + externalEntity.Event.Subject;
    }
}
