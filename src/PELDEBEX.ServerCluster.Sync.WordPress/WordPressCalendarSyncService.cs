using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The wordpress calendar sync service class.
    /// </summary>
    public class WordPressCalendarSyncService: SyncService<long, CalendarLong, WordPressCalendar>, IWordPressCalendarSyncService
    {
        #region constructors

        /// <summary>
        /// Constructor for the wordpress calendar service.
        /// </summary>
        public WordPressCalendarSyncService(IWordPressSyncCalendarConvertService syncEntityConvertService,
                                            IWordPressSyncJalneLixCalendarService jalneLixEntityService,
                                            IWordPressCalendarService externalEntityService,
                                            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
            
        }
        #endregion
    }
}
