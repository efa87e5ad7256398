/*
 * Provides WordPress-side waybill service type sync headers to the generic header service base.
 * Both loads are delegated to the injected JalneLix WordPress service type service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillServiceTypeHeaderService : WordPressEntityHeaderService<WordPressWaybillServiceTypeSyncHeader>, IWordPressWaybillServiceTypeSyncHeaderService
    {
        private readonly IJalneLixWordPressWaybillServiceTypeService _jalneLixWordPressWaybillServiceTypeService;

        public WordPressWaybillServiceTypeHeaderService(IJalneLixWordPressWaybillServiceTypeService jalneLixWordPressWaybillServiceTypeService )
        {
            _jalneLixWordPressWaybillServiceTypeService = jalneLixWordPressWaybillServiceTypeService;
        }

        /// <summary>
        /// Loads headers keyed by their long ids for the given id list.
        /// </summary>
        public override IDictionary<long, WordPressWaybillServiceTypeSyncHeader> LoadAllHeaders( IList<long> idList )
        {
            return _jalneLixWordPressWaybillServiceTypeService.LoadAllHeader( idList );
        }

        /// <summary>
        /// Name is the only distinguishing value, and a null header throws NullReferenceException.
        /// </summary>
        public override IList<string> GetDistinctions( WordPressWaybillServiceTypeSyncHeader entityHeader )
        {
            return new List<string> { entityHeader.Name };
        }

        /// <summary>
        /// Loads headers selected by the lastSync time.
        /// </summary>
        public override IDictionary<long, WordPressWaybillServiceTypeSyncHeader> LoadAllHeaders( DateTime lastSync )
        {
            return _jalneLixWordPressWaybillServiceTypeService.LoadAllHeader( lastSync );
        }
    }
}
