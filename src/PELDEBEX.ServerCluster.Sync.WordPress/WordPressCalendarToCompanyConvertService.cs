/*
 * Converts a calendar-to-company link between the JalneLix item relation and the WordPress record
 * by swapping ids through two header-pair repositories: calendar ids go through the calendar
 * repository and company ids through the company repository. On the JalneLix relation, the company
 * sits on the left side and the calendar on the right. Each direction either fills a passed-in
 * target or creates a new one. Each throws ApplicationException when either id has no stored pair,
 * so a half-mapped record is never returned. The two overrides connect these methods to the sync
 * framework and ignore the SyncConfig.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Calendar To Company Convert Service
    /// </summary>
    public class WordPressCalendarToCompanyConvertService : SyncEntityConvertService<long, Relation.ItemRelation, WordPressCalendarToCompany>, IWordPressCalendarToCompanyConvertService
    {
        private readonly IWordPressCalendarHeaderPairRepositoryService m_wordPressCalendarHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService m_wordPressCompanyHeaderPairRepositoryService;
        /// <summary>
        /// One logger is shared by all instances and named after the declaring type, which is found
        /// by reflection.
        /// </summary>
        private static readonly ILogger m_Log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Constructor
        /// </summary>
        public WordPressCalendarToCompanyConvertService(IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            m_wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            m_wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// Convert JalneLix Calendar To Company to WordPress Calendar To Company
        /// </summary>
        /// <param name="jalneLixRelation">JalneLix Calendar To Company</param>
        /// <param name="wordPressCalendarToCompany">WordPress Calendar To Company</param>
        /// <returns>WordPress Calendar To Company</returns>
        internal WordPressCalendarToCompany ConvertJalneLixToWordPress(Relation.ItemRelation jalneLixRelation, WordPressCalendarToCompany wordPressCalendarToCompany = null)
        {
            if (jalneLixRelation == null)
            {
                throw new ApplicationException("JalneLix Item Relation must have relation information!");
            }
         
            // An external id of zero or less means no stored pair was found. Either miss stops the
            // conversion before the target is touched, so a passed-in record stays unchanged.
            long wordPressCalendarId = m_wordPressCalendarHeaderPairRepositoryService.GetExternalId(jalneLixRelation.RightId);
            long wordPressCompanyId = m_wordPressCompanyHeaderPairRepositoryService.GetExternalId(jalneLixRelation.LeftId);

            if (wordPressCalendarId <=0 || wordPressCompanyId <=0)
            {
                // The message names the JalneLix ids, with the right-side (calendar) id first.
                var errorMessage = $"{jalneLixRelation.RightId} or {jalneLixRelation.LeftId}  are not found as a source or target as JalneLix id!";
                m_Log.LogError($"{GetType().Name} - Error in ConvertJalneLixToWordPress - {errorMessage}");
                throw new ApplicationException(errorMessage);
            }
            // A new record starts as Active. A passed-in record keeps its existing Status, and
            // only its ids and Timestamp are overwritten.
            if (wordPressCalendarToCompany == null)
            {
                wordPressCalendarToCompany = new WordPressCalendarToCompany
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressCalendarToCompany.CalendarId = wordPressCalendarId;
            wordPressCalendarToCompany.CompanyId = wordPressCompanyId;
            // Timestamp is set on every conversion, even when the ids have not changed.
            wordPressCalendarToCompany.Timestamp = DateTime.UtcNow;

            return wordPressCalendarToCompany;
        }

        /// <summary>
        /// Convert WordPress Calendar To Company to JalneLix Calendar To Company
        /// </summary>
        /// <param name="wordPressCalendarToCompany">WordPress Calendar To Company</param>
        /// <param name="itemRelation">JalneLix Calendar To Company</param>
        /// <returns>JalneLix Calendar To Company</returns>
        internal Relation.ItemRelation ConvertWordPressToJalneLix(WordPressCalendarToCompany wordPressCalendarToCompany, Relation.ItemRelation itemRelation = null)
        {
            // Types and Direction are set only on a new relation. A passed-in relation keeps its
            // own values and only has its ids replaced.
            if (itemRelation == null)
            {
                itemRelation = new Relation.ItemRelation()
                {
                    LeftType = EntityType.Company,
                    RightType = ItemType.Calendar,
                    Direction = ItemDirection.Surface,
                };
            }

            Guid calendarId = m_wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToCompany.CalendarId);
            Guid companyId = m_wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToCompany.CompanyId);

            // An empty Guid means no pair was found. The check runs before any id is written, so a
            // passed-in relation is left as it was.
            if (companyId == Guid.Empty || calendarId == Guid.Empty)
            {
                var errorMessage = $"WordPress CompanyId '{wordPressCalendarToCompany.CompanyId}' or CalendarId '{wordPressCalendarToCompany.CalendarId}' are not found in Header Pair list!";
                m_Log.LogError("{0} - Error in ConvertWordPressToJalneLix - {1}", GetType().Name, errorMessage);
                throw new ApplicationException(errorMessage);
            }

            // Assigns the company to LeftId and the calendar to RightId, the same sides read in
            // ConvertJalneLixToWordPress, so a round trip keeps each id on its own side.
            itemRelation.LeftId = companyId;
            itemRelation.RightId = calendarId;

            return itemRelation;
        }

        public override Relation.ItemRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCalendarToCompany externalEntity, Relation.ItemRelation jalneLixEntity = null)
        {
            // Neither conversion uses syncConfig.
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressCalendarToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, Relation.ItemRelation jalneLixEntity, WordPressCalendarToCompany externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
