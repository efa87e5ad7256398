/*
 * Reads and writes WordPress user entries for the sync by specializing the generic
 * WordPressEntityService for users. The overrides choose the user form id and the user last-sync
 * timestamp, and they copy the e-mail into the local username. After each successful save or
 * update, they post to a site endpoint for that entry id. Initialize clears IsWordPressUserSaved,
 * and only a Save that returns an entity sets it, so the flag shows whether a new user was created
 * in the current run.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserService :
        WordPressEntityService<WordPressUser, JalneLixWordPressUser>,
        IWordPressUserService
    {
        #region Constructor

        public WordPressUserService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressUserService jalneLixWordPressUserService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressUserService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        #endregion Constructor

        /// <summary>
        /// Turns off the base class's created-by check for users.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        protected override void SetExtraProperties(JalneLixWordPressUser jalneLixWordPressEntity, WordPressUser wordPressEntity, Guid userId)
        {
            // The local record's Username comes from the WordPress e-mail, the same value the
            // converter uses as the JalneLix username.
            jalneLixWordPressEntity.Username = wordPressEntity.Email;
        }

        /// <summary>
        /// Users keep their own last-sync time in the shared SyncCacheTimeConfig, separate from
        /// other entity types.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressUserLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressUserLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.UserFormId;
        }
        
        public override WordPressUser GetFromExternal(WordPressConfig wordPressConfig, long id)
        {
            return base.GetFromExternal(wordPressConfig, id);
        }

        internal override IList<WordPressUser> LoadByFormId(WordPressConfig wordPressConfig, int formId, IList<Search> search = null)
        {
            return base.LoadByFormId(wordPressConfig, formId, search);
        }

        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);

            IsWordPressUserSaved = false;
        }

        public override WordPressUser Save(WordPressConfig wordPressConfig, WordPressUser wordPressEntity)
        {
            var savedEntity = base.Save(wordPressConfig, wordPressEntity);

            if (savedEntity is null)
            {
                return null;
            }

            // Runs only when the base save returned an entity; a null result skips both this call
            // and the flag.
            SetIsPasswordProtected(savedEntity.Id);

            IsWordPressUserSaved = true;

            return savedEntity;
        }

        public override WordPressUser Update(WordPressConfig wordPressConfig, WordPressUser wordPressEntity)
        {
            var updatedEntity = base.Update(wordPressConfig, wordPressEntity);

            if (updatedEntity is null)
            {
                return null;
            }

            // Update makes the same post but leaves IsWordPressUserSaved unchanged.
            SetIsPasswordProtected(updatedEntity.Id);

            return updatedEntity;
        }

        public override void Delete(long id)
        {
            throw new NotSupportedException();
        }

        public bool IsWordPressUserSaved { get; set; }

        private void SetIsPasswordProtected(long formEntryId)
        {
            // TrimEnd('/') stops a base URL that ends in a slash from producing a double slash
            // before the path. The entry id is the saved entity's Id.
            string url = $"{m_wordPressSyncConfig.WordPressConfig.BaseUrl.TrimEnd('/')}/wp-json/gf/jalnelix/v1/entry/{formEntryId}";

            WordPressSyncUtils.PostWithPasswordInJsonFormat(url);
        }
    }
}
