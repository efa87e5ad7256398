/*
 * Adapts the generic WordPress entity service to companies. It supplies the company form id, the
 * company last-synced time in the sync cache config, the company custom field list, and the extra
 * values copied into the stored pair record.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyService
        :WordPressEntityService<WordPressCompany, JalneLixWordPressCompany>,IWordPressCompanyService
    {
        
        private readonly IWordPressCompanyCustomFieldService m_wordPressCompanyCustomFieldService;
        
        public WordPressCompanyService(IWordPressApiService wordPressApiService,IWordPressApiAnalyzerService  wordPressApiAnalyzerService,
            IJalneLixWordPressCompanyService jalneLixWordPressCompanyService,IWordPressCompanyCustomFieldService wordPressCompanyCustomFieldService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService)
            :base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            m_wordPressCompanyCustomFieldService = wordPressCompanyCustomFieldService;
        }

        /// <summary>
        /// Copies the company name, the user id and every email address string into the pair
        /// record, replacing its previous email list.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressCompany jalneLixWordPressEntity,
            WordPressCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.CompanyName = wordPressEntity.CompanyName;
            jalneLixWordPressEntity.EmailAddresses = new List<string>();
            jalneLixWordPressEntity.UserId = userId;
            foreach (var entityEmailAddress in wordPressEntity.EmailAddresses)
            {
                jalneLixWordPressEntity.EmailAddresses.Add(entityEmailAddress.Address);
            }
        }

        /// <summary>
        /// Company sync progress is stored in its own field of the cache config, and GetTimestamp
        /// reads that same field back.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCompanyLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CompanyFormId;
        }

        /// <summary>
        /// Custom fields are loaded from the database on first access and then reused. The second
        /// null check inside the lock stops two threads that both saw null from loading twice. The
        /// list and the lock object come from the base class.
        /// </summary>
        protected override IList<WordPressCustomField> CustomList
        {
            get
            {
                if (m_customList == null)
                {
                    using (TimedLock lockObj = TimedLock.Lock(m_lockObj))
                    {
                        if (m_customList == null)
                        {
                            m_customList = m_wordPressCompanyCustomFieldService.LoadAllFromDB();
                        }
                    }
                }

                return m_customList;
            }
        }
    }
}
