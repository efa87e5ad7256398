/*
 * Supplies WordPress calendar sync headers, keyed by long id, to the generic header sync code.
 * Each request is passed to the JalneLix WordPress calendar service, either for every header
 * changed since a last sync time or for a given id list. That service, set in the constructor, is
 * the only state this class holds.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress calendar header service.
    /// </summary>
    public class WordPressCalendarHeaderService: WordPressEntityHeaderService<WordPressCalendarSyncHeader>, IWordPressCalendarHeaderService
    {
        #region private variables

        /// <summary>
        ///     The jalnelix wordpress calendar service.
        /// </summary>
        private readonly IJalneLixWordPressCalendarService mJalneLixWordPressCalendarService;

        #endregion

        #region constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jalneLixWordPressCalendarService"></param>
        public WordPressCalendarHeaderService(IJalneLixWordPressCalendarService jalneLixWordPressCalendarService)
        {
            mJalneLixWordPressCalendarService = jalneLixWordPressCalendarService;
        }
        #endregion
        
        #region WordPressEntityHeaderService<WordPressCalendarSyncHeader> overrides
        
        /// <inheritdoc />
        public override IDictionary<long, WordPressCalendarSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
             // Both LoadAllHeaders overloads pass their argument on unchanged and return the
             // dictionary the calendar service builds; this one selects headers by the lastSync
             // time.
             return mJalneLixWordPressCalendarService.LoadAllHeader(lastSync);
        }

        /// <inheritdoc />
        public override IDictionary<long, WordPressCalendarSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return mJalneLixWordPressCalendarService.LoadAllHeader(idList);
        }

        /// <inheritdoc />
        public override IList<string> GetDistinctions(WordPressCalendarSyncHeader entityHeader)
        {
            // A new empty list is returned on each call, whatever the header holds.
            return new List<string>();
        }
        #endregion
    }
}
