/*
 * Caches the pairing between WordPress users and JalneLix users in both directions. One pair of
 * maps links WordPress name to JalneLix Guid, and the other links WordPress numeric id to JalneLix
 * id. The constructor starts with four empty maps, SetUserMapping swaps in complete maps built
 * elsewhere, and the lookup methods only read them. Misses and blank inputs return a sentinel:
 * Guid.Empty, null or 0.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserPairService : IWordPressUserPairService
    {
        #region Constructor

        public WordPressUserPairService()
        {
            // Names compare case-insensitively here, so "Admin" and "admin" hit the same entry
            // until SetUserMapping replaces this map.
            m_wordPressNameToJalneLixGuid = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            m_jalneLixGuidToWordPressName = new Dictionary<Guid, string>();

            m_wordPressIdToJalneLixId = new Dictionary<long, Guid>();
            m_jalneLixIdToWordPressId = new Dictionary<Guid, long>();
        }

        #endregion Constructor

        #region Setting Methods

        /// <summary>
        /// Stores the caller's dictionaries by reference without copying them, so later changes to
        /// them show up here. Their own comparers replace the case-insensitive one set in the
        /// constructor.
        /// </summary>
        public void SetUserMapping(
            IDictionary<Guid, string> dicJalneLixGuidToWordPressName,
            IDictionary<string, Guid> dicWordPressNameToJalneLixGuid,
            IDictionary<Guid, long> dicJalneLixIdToWordPressId,
            IDictionary<long, Guid> dicWordPressIdToJalneLixId)
        {
            m_wordPressNameToJalneLixGuid = dicWordPressNameToJalneLixGuid;
            m_jalneLixGuidToWordPressName = dicJalneLixGuidToWordPressName;

            m_wordPressIdToJalneLixId = dicWordPressIdToJalneLixId;
            m_jalneLixIdToWordPressId = dicJalneLixIdToWordPressId;
        }

        #endregion Setting Methods

        #region IWorPressObjectPairCache

        #region Fields

        /// <summary>
        ///     Maps WordPress name to JalneLix Guid
        /// </summary>
        private IDictionary<string, Guid> m_wordPressNameToJalneLixGuid;

        /// <summary>
        ///     Map JalneLix Guid to WordPress name
        /// </summary>
        private IDictionary<Guid, string> m_jalneLixGuidToWordPressName;

        /// <summary>
        ///     Maps WordPress Id to JalneLix Id
        /// </summary>
        private IDictionary<long, Guid> m_wordPressIdToJalneLixId;

        /// <summary>
        ///     Map JalneLix Id to WordPress Id
        /// </summary>
        private IDictionary<Guid, long> m_jalneLixIdToWordPressId;

        #endregion Fields

        public Guid GetJalneLixUserId(string userName)
        {
            // A null or blank name returns Guid.Empty before the dictionary is touched, so a null
            // key never reaches it.
            if (string.IsNullOrWhiteSpace(userName))
            {
                return Guid.Empty;
            }

            return m_wordPressNameToJalneLixGuid.TryGetValue(userName, out var guid) ? guid : Guid.Empty;
        }

        public string GetWordPressUserName(Guid userId)
        {
            // Guid.Empty stands for "no user" and maps to null.
            if (userId == Guid.Empty)
            {
                return null;
            }

            return m_jalneLixGuidToWordPressName.TryGetValue(userId, out var wordPressName) ? wordPressName : null;
        }

        public Guid GetJalneLixUserId(long wordPressId)
        {
            // 0 stands for "no WordPress id", which matches the 0L that GetWordPressUserId returns
            // for a miss.
            if (wordPressId == 0)
            {
                return Guid.Empty;
            }

            return m_wordPressIdToJalneLixId.TryGetValue(wordPressId, out var jalneLixId) ? jalneLixId : Guid.Empty;
        }

        public long GetWordPressUserId(Guid jalneLixId)
        {
            if (jalneLixId == Guid.Empty)
            {
                return 0L;
            }

            return m_jalneLixIdToWordPressId.TryGetValue(jalneLixId, out var wordPressId) ? wordPressId : 0L;
        }

        #endregion IWorPressObjectPairCache
    }
}
