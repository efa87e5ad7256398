/*
 * Provides WordPress-side waybill package type sync headers to the generic header service base.
 * Both loads are delegated to the injected JalneLix WordPress package type service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillPackageTypeHeaderService : WordPressEntityHeaderService<WordPressWaybillPackageTypeSyncHeader>, IWordPressWaybillPackageTypeSyncHeaderService
    {
        private readonly IJalneLixWordPressWaybillPackageTypeService _jalneLixWordPressWaybillPackageTypeService;

        public WordPressWaybillPackageTypeHeaderService(IJalneLixWordPressWaybillPackageTypeService jalneLixWordPressWaybillPackageTypeService )
        {
            _jalneLixWordPressWaybillPackageTypeService = jalneLixWordPressWaybillPackageTypeService;
        }

        /// <summary>
        /// Loads headers keyed by their long ids for the given id list.
        /// </summary>
        public override IDictionary<long, WordPressWaybillPackageTypeSyncHeader> LoadAllHeaders( IList<long> idList )
        {
            return _jalneLixWordPressWaybillPackageTypeService.LoadAllHeader( idList );
        }

        /// <summary>
        /// The header's Name is the only distinguishing value, and a null header throws
        /// NullReferenceException.
        /// </summary>
        public override IList<string> GetDistinctions( WordPressWaybillPackageTypeSyncHeader entityHeader )
        {
            return new List<string> { entityHeader.Name };
        }

        /// <summary>
        /// Loads headers selected by the lastSync time.
        /// </summary>
        public override IDictionary<long, WordPressWaybillPackageTypeSyncHeader> LoadAllHeaders( DateTime lastSync )
        {
            return _jalneLixWordPressWaybillPackageTypeService.LoadAllHeader( lastSync );
        }
    }
}
