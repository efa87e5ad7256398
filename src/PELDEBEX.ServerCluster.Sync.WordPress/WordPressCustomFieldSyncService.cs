/*
 * Runs the generic sync for custom fields. After a sync in which the custom field service reported
 * changes, it posts a follow-up request to WordPress and reloads the field cache. The change flag
 * lives on the entity service and is reset by that service's Initialize, not here.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Threading;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCustomFieldSyncService<TJalneLixMeta> : SyncService<long, TJalneLixMeta, WordPressCustomField> where TJalneLixMeta : EntityMeta<TJalneLixMeta>
    {
        private readonly IWordPressCustomFieldService _entityService;

        public WordPressCustomFieldSyncService(ISyncEntityConvertService<long, TJalneLixMeta, WordPressCustomField> syncEntityConvertService, ISyncEntityService<Guid, TJalneLixMeta> jalneLixEntityService, IWordPressCustomFieldService externalEntityService, ISyncHeaderService<long> syncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, syncHeaderService)
        {
            _entityService = externalEntityService;
        }

        protected override void OnSynced(SyncConfig syncConfig, SyncResult syncResult)
        {
            if (_entityService.IsWordPressCustomFieldChanged)
            {
                // A two-second pause comes before the request and blocks the calling thread.
                Thread.Sleep(TimeSpan.FromSeconds(2));

                // The cast, the request and the recaching share one try block. A config of another
                // type or a failed request is logged with this type's name, and the cache is not
                // reloaded when the request fails.
                try
                {
                    var wordPressSyncConfig = (WordPressSyncConfig)syncConfig;
                    WordPressSyncUtils.PostWithPassword($"{wordPressSyncConfig.WordPressConfig.BaseUrl.TrimEnd('/')}{MakeUsAGlobalizationCandidate.DescribeMe(20844)}");
                    _entityService.CacheAll(wordPressSyncConfig.WordPressConfig);
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, string.Format(MakeUsAGlobalizationCandidate.DescribeMe(20884), this.GetType()));
                }
            }
        }
    }
}
