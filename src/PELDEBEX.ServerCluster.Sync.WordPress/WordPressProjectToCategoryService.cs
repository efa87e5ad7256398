/*
 * Adapts the generic WordPress entity service to project-to-category links. It fixes which form id
 * is read from WordPressConfig and which SyncCacheTimeConfig field holds this entity's last sync
 * time. It also sets which fields are copied onto the stored JalneLix WordPress record. The base
 * receives the API, analyzer, storage, sync-time and user-pair services and calls these overrides
 * as hooks.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using Spring.Context.Attributes;
using Spring.Stereotype;
using RestSharp;

public class WordPressProjectToCategoryService : WordPressEntityService<WordPressProjectToCategory, JalneLixWordPressProjectToCategory>, IWordPressProjectToCategoryService
{
    public WordPressProjectToCategoryService(IWordPressApiService wordPressApiService,
        IWordPressApiAnalyzerService wordPressApiAnalyzerService,
        IJalneLixWordPressProjectToCategoryService jalneLixWordPressProjectToCategoryService,
        ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
        IWordPressUserPairService wordPressUserPairService) : 
        base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressProjectToCategoryService,
            syncCacheTimeConfigDao,
            wordPressUserPairService)
    {
    }
            
    protected override bool CheckCreatedBy { get => false; }

    /// <summary>
    /// Copies only the two link ids; userId is not used.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressProjectToCategory jalneLixWordPressEntity, WordPressProjectToCategory wordPressEntity, Guid userId)
    {
        jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        jalneLixWordPressEntity.CategoryId = wordPressEntity.CategoryId;
    }

    /// <summary>
    /// SetSyncTimestamp and GetTimestamp must use the same field. Otherwise the time read on the
    /// next run would not be the time saved on this one.
    /// </summary>
    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
        syncCacheTimeConfig.WordPressProjectToCategoryLastSyncedDateTime = timestamp;
    }
            
    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
        return syncCacheTimeConfig.WordPressProjectToCategoryLastSyncedDateTime;
    }

    /// <summary>
    /// The form id is read from WordPressConfig, so each entity type can point at its own form.
    /// </summary>
    protected override int GetFormId(Sync.WordPressConfig wordPressConfig)
    {
        return wordPressConfig.ProjectToCategoryFormId;
    }
}
