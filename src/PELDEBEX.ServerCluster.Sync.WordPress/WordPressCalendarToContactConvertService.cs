/*
 * Translates a calendar-to-contact link between two forms: the JalneLix ItemRelation, whose left
 * end is a contact and right end a calendar, and the WordPress record, which holds both ends as
 * long ids. Each direction maps both ends through the calendar and contact header-pair
 * repositories, so both records must already be paired before their link can be converted. If
 * either end has no pair, the error is logged and raised as an ApplicationException. A target
 * passed in is filled in place; otherwise a new one is created. The two public overrides are the
 * entry points for the sync base.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    //  WordPressCalendarToContactとItemRelation(CalendarとContactの関連データ)を
    //  それぞれ、JalneLixとWordPressに変換するクラス
    public class WordPressCalendarToContactConvertService : SyncEntityConvertService<long, ItemRelation, WordPressCalendarToContact>, IWordPressCalendarToContactConvertService
    {
        //  インスタンス変数
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// These two repositories map JalneLix calendar and contact Guids to WordPress long ids and
        /// back, and both conversion directions use them.
        /// </summary>
        private readonly IWordPressCalendarHeaderPairRepositoryService _wordPressCalendarHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        //  コンストラクタ
        public WordPressCalendarToContactConvertService(IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService, IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            this._wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            this._wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        //  JalneLixデータをWordPressデータへ変換する。
        internal WordPressCalendarToContact ConvertJalneLixToWordPress(ItemRelation itemRelation, WordPressCalendarToContact wordPressCalendarToContact = null)
        {
            if (itemRelation == null)
            {
                throw new ApplicationException("WordPressに変換する対象のItemRelationがありません。");
            }

            // RightId is the calendar end and LeftId the contact end; e.g. if the calendar pair
            // yields 42 and the contact pair yields 17, the result carries CalendarId 42 and
            // ContactId 17.
            long calendarId = _wordPressCalendarHeaderPairRepositoryService.GetExternalId(itemRelation.RightId);
            long contactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(itemRelation.LeftId);

            // A non-positive id counts as no pairing, and the message reports the JalneLix Guids
            // that failed to map.
            if (calendarId <= 0 || contactId <= 0)
            {
                string error = "続行するには、存在している必要があります。";
                error += string.Format("CalendarId: {0}, または、 ContactId: {1}", itemRelation.RightId, itemRelation.LeftId);
                Logger.LogError(this.GetType().Name + ".ConvertJalneLixToWordPress_" + error);
                throw new ApplicationException(error);
            }
            
            // A new WordPress record starts as active; an existing one keeps its status and
            // only gets its ids and timestamp replaced.
            if (wordPressCalendarToContact == null) {
                wordPressCalendarToContact = new WordPressCalendarToContact()
                {
                    Status = WordPressStatus.Active
                };
            }
            wordPressCalendarToContact.CalendarId = calendarId;
            wordPressCalendarToContact.ContactId = contactId;
            // The timestamp is reset to the current UTC time on every conversion, including
            // updates of an existing record.
            wordPressCalendarToContact.Timestamp = DateTime.UtcNow;

            return wordPressCalendarToContact;
        }

        //  WordPressデータをJalneLixデータに変換する。
        internal ItemRelation ConvertWordPressToJalneLix(WordPressCalendarToContact wordPressCalendarToContact, ItemRelation itemRelation = null)
        {
            // A new relation is typed contact-to-calendar with Surface direction; a passed-in
            // relation keeps its types and direction, and only its two ids are replaced below.
            if (itemRelation == null) {
                itemRelation = new ItemRelation()
                {
                    LeftType = EntityType.Contact,
                    RightType = ItemType.Calendar,
                    Direction = ItemDirection.Surface
                };
            }

            // These lookups run the reverse way from ConvertJalneLixToWordPress: WordPress long
            // ids to JalneLix Guids.
            Guid calendarId = _wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToContact.CalendarId);
            Guid contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToContact.ContactId);

            // An empty Guid means the WordPress id has no JalneLix pair, so the relation would
            // point at nothing.
            if (contactId == Guid.Empty || calendarId == Guid.Empty)
            {
                string error = "続行するには、存在している必要があります。";
                error += string.Format("ContactId: {0}, ", wordPressCalendarToContact.ContactId);
                error += string.Format("CalendarId: {0}", wordPressCalendarToContact.CalendarId);
                Logger.LogError(this.GetType().Name + ".ConvertJalneLixToWordPress_" + error);
                throw new ApplicationException(error);
            }

            // Contact goes on the left and calendar on the right, mirroring the ends read in
            // ConvertJalneLixToWordPress.
            itemRelation.LeftId = contactId;
            itemRelation.RightId = calendarId;

            return itemRelation;
        }

        #region Override ISyncEntityConvertService

        /// <summary>
        /// Neither override uses the SyncConfig; both hand off directly to the internal converters.
        /// </summary>
        public override ItemRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCalendarToContact externalEntity, ItemRelation jalneLixEntity = null)
        {
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressCalendarToContact ConvertJalneLixToExternal(SyncConfig syncConfig, ItemRelation jalneLixEntity, WordPressCalendarToContact externalEntity = null)
        {
            return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
        #endregion
    }
}
