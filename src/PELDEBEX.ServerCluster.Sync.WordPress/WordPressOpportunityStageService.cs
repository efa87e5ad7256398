/*
 * Adapts the generic WordPressEntityService to opportunity stages by answering its hooks. These
 * say which WordPress form holds stages, where the last-sync time lives in SyncCacheTimeConfig,
 * and what extra data to copy onto the JalneLixWordPressOpportunityStage record. The getter and
 * setter both use WordPressOpportunityStageLastSyncedDateTime, so the time read back is the one
 * last written.
 */
#pragma warning disable CS0612

using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityStageService : WordPressEntityService<WordPressOpportunityStage, JalneLixWordPressOpportunityStage>,
      IWordPressOpportunityStageService
  {
    public WordPressOpportunityStageService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityStageService jalneLixWordPressOpportunityStageService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityStageService, syncCacheTimeConfigDao, wordPressUserPairService)
    {
    }

    /// <summary>
    /// Answers false to the base class's CheckCreatedBy hook for every stage.
    /// </summary>
    protected override bool CheckCreatedBy => false;

    /// <summary>
    /// Copies only the stage Name onto the linking record; userId is not used.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressOpportunityStage jalneLixWordPressEntity, WordPressOpportunityStage wordPressEntity, Guid userId)
    {
      jalneLixWordPressEntity.Name = wordPressEntity.Name;
    }

    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
      syncCacheTimeConfig.WordPressOpportunityStageLastSyncedDateTime = timestamp;
    }

    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
      return syncCacheTimeConfig.WordPressOpportunityStageLastSyncedDateTime;
    }


    /// <summary>
    /// Stages are read from the WordPress form whose ID is configured as OpportunityStageFormId.
    /// </summary>
    protected override int GetFormId(WordPressConfig wordPressConfig)
    {
      return wordPressConfig.OpportunityStageFormId;
    }

  }
}
