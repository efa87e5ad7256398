/*
 * Ties the Microsoft 365 calendar entity state, header and entity services into the shared sync
 * engine service and names the synced entities for the base class. With Constants.ExternalType as
 * T, the singular name is "T Appointment" and the plural is "T Appointments".
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using PELDEBEX.ServerCluster.Sync.Import;
    using PELDEBEX.ServerCluster.Sync.Integration;

    public class Microsoft365CalendarSyncEngineService : 
        DefaultSyncEngineService<System.Guid, JalneLixCalendarHeader, string, Microsoft365EventHeader, 
            Microsoft365CalendarSyncEntityState, JalneLixCalendarSyncHeaderInfo, Microsoft365CalendarSyncHeaderInfo, 
            Microsoft365CalendarSyncInfo>
    {
        public Microsoft365CalendarSyncEngineService(IMicrosoft365CalendarSyncEngineEntityStateService syncEngineEntityStateService,
            IMicrosoft365CalendarSyncEngineHeaderService syncEngineHeaderService,
            IMicrosoft365CalendarSyncEngineEntityService syncEngineEntityService) :
            base(syncEngineEntityStateService, syncEngineHeaderService, syncEngineEntityService)
        {
        }

        protected override string EntityType => $"{Constants.ExternalType} Appointment";
        protected override string EntityTypePlural => $"{Constants.ExternalType} Appointments";
    }
}
