/*
 * Fills in the contact-specific parts of the generic WordPress entity service. It copies name
 * fields, email addresses and the user id from a WordPress contact into the local
 * JalneLixWordPressContact record. It reads and writes the contact slot of the shared
 * SyncCacheTimeConfig and picks the contact form id from the WordPress config. It also supplies
 * the contact custom field list, which is loaded from the database on first use and cached in
 * m_customList under m_lockObj. The base class calls these overrides.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactService : WordPressEntityService<WordPressContact, JalneLixWordPressContact>, IWordPressContactService
    {
        /// <summary>
        /// Source of the contact custom field definitions; only CustomList reads it.
        /// </summary>
        private readonly IWordPressContactCustomFieldService wordPressContactCustomFieldService;

        /// <summary>
        /// 构造
        /// </summary>
        public WordPressContactService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressContactService jalneLixWordPressContactService, IWordPressContactCustomFieldService wordPressContactCustomFieldService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressContactService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            this.wordPressContactCustomFieldService = wordPressContactCustomFieldService;
        }

        /// <summary>
        /// 设置额外属性
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressContact jalneLixWordPressEntity, WordPressContact wordPressEntity, System.Guid userId)
        {
            jalneLixWordPressEntity.FirstName = wordPressEntity.FirstName;
            jalneLixWordPressEntity.MiddleName = wordPressEntity.MiddleName;
            jalneLixWordPressEntity.LastName = wordPressEntity.LastName;
            // The list is replaced rather than appended to, so addresses from an earlier copy into
            // the same record do not stay. It ends empty when the WordPress contact has no
            // addresses.
            jalneLixWordPressEntity.EmailAddresses = new List<string>();
            jalneLixWordPressEntity.UserId = userId;
            foreach (WordPressEmailAddress wpEmailAddress in wordPressEntity.EmailAddresses)
            {
                // Only the Address value of each WordPress entry is kept.
                jalneLixWordPressEntity.EmailAddresses.Add(wpEmailAddress.Address);
            }
        }

        /// <summary>
        /// 设置上次同步时间
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressContactLastSyncedDateTime = timestamp;
        }

        /// <summary>
        /// 获取上次同步时间
        /// </summary>
        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressContactLastSyncedDateTime;
        }

        /// <summary>
        /// 获取Form id
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ContactFormId;
        }

        /// <summary>
        /// CustomList
        /// </summary>
        protected override IList<WordPressCustomField> CustomList
        {
            get
            {
                // Double-checked locking: the unlocked check skips the lock once the list is
                // loaded. The second check inside the lock stops two threads that both saw null
                // from loading it twice. If LoadAllFromDB returns null, every later call tries the
                // load again.
                if (m_customList == null)
                {
                    using (TimedLock.Lock(m_lockObj)) //线程锁
                    {
                        if (m_customList == null)
                        {
                            m_customList = wordPressContactCustomFieldService.LoadAllFromDB();
                        }
                    }
                }
                return m_customList;
            }
        }
    }
}
