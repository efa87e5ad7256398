/*
 * Supplies the WordPress side's sync headers for calendar-to-contact links and turns each header
 * into a matching key. Headers are loaded by id list or by last-sync time from the
 * JalneLixWordPress calendar-to-contact service, which this class calls in place of any WordPress
 * API. GetDistinctions maps the header's WordPress calendar and contact ids back to JalneLix Guids
 * through the two header-pair repositories. That way the links on both sides can be compared by
 * one string key.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    // JalneLixとWordPressのCalendar_x_Contactのヘッダーを取得するクラス
    public class WordPressCalendarToContactHeaderService : WordPressEntityHeaderService<WordPressCalendarToContactSyncHeader>, IWordPressCalendarToContactHeaderService
    {
        //  インスタンス変数
        private readonly IJalneLixWordPressCalendarToContactService _jalneLixWordPressCalendarToContactService;
        private readonly IWordPressCalendarHeaderPairRepositoryService _wordPressCalendarHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        //  コンストラクタ
        public WordPressCalendarToContactHeaderService(IJalneLixWordPressCalendarToContactService jalneLixWordPressCalendarToContactService, IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService, IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            this._jalneLixWordPressCalendarToContactService = jalneLixWordPressCalendarToContactService;
            this._wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            this._wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        #region Override IWordPressEntityHeaderService
        /// <summary>
        /// Both LoadAllHeaders overloads pass straight through and return headers keyed by a long
        /// id.
        /// </summary>
        public override IDictionary<long, WordPressCalendarToContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressCalendarToContactService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressCalendarToContactSyncHeader externalSyncHeader)
        {
            // Unlike the convert service, this does not reject an unpaired id; the key is built
            // from whatever Guid the repository returns.
            Guid calendarId = this._wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CalendarId);
            Guid contactId = this._wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
            // The key is calendar Guid then contact Guid joined by an underscore, the same shape
            // the JalneLix header service builds, so both sides' headers can be matched by string.
            string key = string.Format("{0}_{1}", calendarId, contactId);

            // The list has a single element, so each link yields exactly one key.
            return new List<string>()
            {
                key
            };
        }

        public override IDictionary<long, WordPressCalendarToContactSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressCalendarToContactService.LoadAllHeader(lastSync);
        }

        #endregion
    }
}
