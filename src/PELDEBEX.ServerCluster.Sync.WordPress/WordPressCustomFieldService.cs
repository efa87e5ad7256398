/*
 * Adds change tracking and a remote removal step to the generic WordPress entity service for
 * custom fields. Initialize clears IsWordPressCustomFieldChanged, and Save or Update sets it when
 * the base call returns, so the custom field sync service can check the flag after a sync. Delete
 * first posts a removal request built from the base URL and the id, and it runs the inherited
 * delete only when that request succeeds.
 */
using System;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public abstract class WordPressCustomFieldService<TJalneLixWordPressEntity> : WordPressEntityService<WordPressCustomField, TJalneLixWordPressEntity>, IWordPressCustomFieldService where TJalneLixWordPressEntity : JalneLixWordPressObject<WordPressCustomField>, new()
    {
        protected WordPressCustomFieldService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressEntityService<TJalneLixWordPressEntity, WordPressCustomField> jalneLixWordPressEntityService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressEntityService, syncCacheTimeConfigDao,wordPressUserPairService)
        {
        }

        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);
            IsWordPressCustomFieldChanged = false;
        }

        public override WordPressCustomField Save(WordPressConfig wordPressConfig, WordPressCustomField wordPressEntity)
        {
            // The flag is set only after the base call returns; if the base call throws, the flag
            // keeps its previous value.
            WordPressCustomField wordPressCustomField = base.Save(wordPressConfig, wordPressEntity);
            IsWordPressCustomFieldChanged = true;
            return wordPressCustomField;
        }

        public override WordPressCustomField Update(WordPressConfig wordPressConfig, WordPressCustomField wordPressEntity)
        {
            WordPressCustomField wordPressCustomField = base.Update(wordPressConfig, wordPressEntity);
            IsWordPressCustomFieldChanged = true;
            return wordPressCustomField;
        }

        public override void Delete(WordPressConfig wordPressConfig, long id)
        {
            // When the remote request fails, the inherited delete is skipped and the caller is not
            // told.
            if (!DeleteCustomField(wordPressConfig, id))
            {
                return;
            }

            base.Delete(wordPressConfig, id);
        }

        private bool DeleteCustomField(WordPressConfig wordPressConfig, long id)
        {
            try
            {
                // TrimEnd strips any trailing slashes from the base URL before formatting, so a
                // base URL written with or without a final slash gives the same request path.
                WordPressSyncUtils.PostWithPassword(string.Format(MakeUsAGlobalizationCandidate.DescribeMe(20686), wordPressConfig.BaseUrl.TrimEnd('/'), id));
            }
            catch (Exception e)
            {
                // Logging and returning false keeps the exception from reaching Delete.
                m_logger.LogError(e, string.Format(MakeUsAGlobalizationCandidate.DescribeMe(20748), id));
                return false;
            }

            return true;
        }

        public bool IsWordPressCustomFieldChanged { get; set; }
    }
}
