/*
 * Translates between a JalneLix ItemRelation and a WordPress calendar-to-project record that holds
 * numeric external ids. In the relation, the project is the left side and the calendar is the
 * right side. Both directions map ids through the calendar and project header-pair repository
 * services. If either side has no mapped counterpart, the conversion logs the problem and throws
 * an ApplicationException. The public overrides ignore the SyncConfig and pass straight to the
 * internal converters, which fill a supplied target or create a new one.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectConvertService : SyncEntityConvertService<long, ItemRelation, WordPressCalendarToProject>, IWordPressCalendarToProjectConvertService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IWordPressCalendarHeaderPairRepositoryService _wordPressCalendarHeaderPairRepositoryService;

        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressCalendarToProjectConvertService(IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService,
             IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// Uses the relation's right id to find the WordPress calendar id and its left id to find
        /// the WordPress project id. A record passed in is updated in place and returned; otherwise
        /// a new Active record is created.
        /// </summary>
        internal WordPressCalendarToProject ConvertJalneLixToWordPress(
             ItemRelation itemRelation,
             WordPressCalendarToProject wordPressCalendarToProject = null)
        {
            if (itemRelation == null) throw new ApplicationException("Item Relation is required.");

            long calendarId = _wordPressCalendarHeaderPairRepositoryService.GetExternalId(itemRelation.RightId);
            long projectId = _wordPressProjectHeaderPairRepositoryService.GetExternalId(itemRelation.LeftId);
            // A non-positive external id counts as an unmapped entity. For example, a calendar
            // mapped to 42 and a project mapped to 0 throws, and no record is created or changed.
            if ((calendarId <= 0) || (projectId <= 0))
            {
                string message = $"Can't sync Calendar To Project. Calendar or Project doesn't exist. Calendar JalneLix Id: {itemRelation.RightId}, Project JalneLix Id {itemRelation.LeftId}";
                Logger.LogError($"{GetType().Name} : {message}");
                throw new ApplicationException(message);
            }

            // Only new records get Active status; an existing record keeps the status it already
            // has.
            if (wordPressCalendarToProject == null)
            {
                wordPressCalendarToProject = new WordPressCalendarToProject
                {
                    Status = WordPressStatus.Active,
                };
            }

            wordPressCalendarToProject.CalendarId = calendarId;
            wordPressCalendarToProject.ProjectId = projectId;
            // Every conversion sets the timestamp to the current UTC time, including updates of an
            // existing record.
            wordPressCalendarToProject.Timestamp = DateTime.UtcNow;

            return wordPressCalendarToProject;
        }

        /// <summary>
        /// Maps the WordPress ids back to JalneLix Guids: the project becomes LeftId and the
        /// calendar becomes RightId.
        /// </summary>
        internal ItemRelation ConvertWordPressToJalneLix(
            WordPressCalendarToProject wordPressCalendarToProject,
            ItemRelation itemRelation = null)
        {
            // Type and direction are set only on a newly created relation. A supplied relation
            // keeps its own type and direction, and only its ids are overwritten.
            if (itemRelation == null)
            {
                itemRelation = new ItemRelation
                {
                    LeftType = EntityType.Project,
                    RightType = ItemType.Calendar,
                    Direction = ItemDirection.Surface
                };
            }

            Guid calendarJalnelixId = _wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToProject.CalendarId);
            Guid projectJalnelixId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressCalendarToProject.ProjectId);
            // Guid.Empty from either lookup means there is no mapped JalneLix entity, so the
            // method throws before any id is assigned.
            if ((calendarJalnelixId == Guid.Empty) ||
                (projectJalnelixId == Guid.Empty))
            {
                string message = $"CALENDAR TO PROJECT: Calendar and Project are required. " +
                                 $"Calendar external id {wordPressCalendarToProject.CalendarId}, Project external id {wordPressCalendarToProject.ProjectId}";
                Logger.LogError($"{GetType().Name} : {message}");
                throw new ApplicationException(message);
            }

            itemRelation.LeftId = projectJalnelixId;
            itemRelation.RightId = calendarJalnelixId;

            return itemRelation;
        }

        /// <summary>
        /// Neither override uses the sync config.
        /// </summary>
        public override ItemRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCalendarToProject externalEntity, ItemRelation jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressCalendarToProject ConvertJalneLixToExternal(SyncConfig syncConfig, ItemRelation jalneLixEntity, WordPressCalendarToProject externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
