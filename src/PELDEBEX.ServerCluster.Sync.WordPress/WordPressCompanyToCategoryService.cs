/*
 * Configures the shared WordPressEntityService for company-to-category links. The base class does
 * the WordPress API work, and these overrides supply only what differs for this entity. They copy
 * the company and category ids onto the JalneLix-side record, read and write this entity's own
 * last-synced time in SyncCacheTimeConfig, and select the company-to-category form id from
 * WordPressConfig.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressCompanyToCategoryService : WordPressEntityService<WordPressCompanyToCategory, JalneLixWordPressCompanyToCategory>, IWordPressCompanyToCategoryService
{
    public WordPressCompanyToCategoryService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
        IJalneLixWordPressCompanyToCategoryService jalneLixWordPressCompanyToCategoryService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
        IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCompanyToCategoryService, syncCacheTimeConfigDao, wordPressUserPairService)
    {
    }

    /// <summary>
    /// Turns off the base class's CheckCreatedBy switch for this entity.
    /// </summary>
    protected override bool CheckCreatedBy => false;

    /// <summary>
    /// The userId argument is not used; only the two link ids are copied.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressCompanyToCategory jalneLixWordPressEntity, WordPressCompanyToCategory wordPressEntity, Guid userId)
    {
        jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        jalneLixWordPressEntity.CategoryId = wordPressEntity.CategoryId;
    }

    /// <summary>
    /// This setter and GetTimestamp below use the same field,
    /// WordPressCompanyToCategoryLastSyncedDateTime, so the time that is written is the one read
    /// back.
    /// </summary>
    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
        syncCacheTimeConfig.WordPressCompanyToCategoryLastSyncedDateTime = timestamp;
    }

    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
        return syncCacheTimeConfig.WordPressCompanyToCategoryLastSyncedDateTime;
    }

    protected override int GetFormId(WordPressConfig wordPressConfig) => wordPressConfig.CompanyToCategoryFormId;
}
