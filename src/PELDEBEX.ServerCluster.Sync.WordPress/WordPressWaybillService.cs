/*
 * Fits waybills into the generic WordPress entity service by supplying its hooks: which form to
 * read, where the last cache time is kept and which waybill fields to copy. The base class decides
 * when these hooks run. This class only maps values between WordPressWaybill,
 * JalneLixWordPressWaybill and the cache time config.
 */
using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillService : WordPressEntityService<WordPressWaybill, JalneLixWordPressWaybill>, IWordPressWaybillService
    {
        public WordPressWaybillService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressWaybillService jalneLixWordPressWaybillService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressWaybillService, syncCacheTimeConfigDao,wordPressUserPairService)
        {
        }

        /// <summary>
        /// Copies the waybill number and stores the user id that the caller passes in, not a value
        /// taken from the WordPress entity.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressWaybill jalneLixWordPressEntity,
            WordPressWaybill wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.WaybillNumber = wordPressEntity.WaybillNumber;
            jalneLixWordPressEntity.UserId = userId;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressWaybillLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressWaybillLastSyncedDateTime;
        }

        /// <summary>
        /// Waybills are read from the form whose id is WaybillFormId in the config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.WaybillFormId;
        }
    }
}
