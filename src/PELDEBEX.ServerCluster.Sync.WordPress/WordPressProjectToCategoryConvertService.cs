/*
 * Converts in both directions between a JalneLix EntityRelation (category on the left, project on
 * the right) and a WordPress project-to-category link. It maps each side's id through the project
 * and category header pair repositories. Each direction either fills a target that is passed in or
 * builds a new one with defaults. It then looks up both ids, and if either pair is missing it logs
 * the problem and throws an ApplicationException. The two SyncConfig overrides ignore the config
 * and delegate to these methods, so any conversion needs pair rows to exist for both ends.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Database.Access;
using Spring.Transaction.Interceptor;
using RestSharp;


public class WordPressProjectToCategoryConvertService : SyncEntityConvertService<long, EntityRelation, WordPressProjectToCategory>, IWordPressSyncProjectToCategoryConvertService
{
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection when the
        /// type initializes, and all instances share it.
        /// </summary>
        private static readonly ILogger _log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The pair repositories translate between JalneLix Guids and WordPress long ids: project
        /// pairs resolve the relation's right side and category pairs resolve its left side.
        /// </summary>
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;
        private readonly IWordPressCategoryHeaderPairRepositoryService _wordPressCategoryHeaderPairRepositoryService;

        public WordPressProjectToCategoryConvertService(IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService, IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
        {
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
            _wordPressCategoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
        }

        /// <summary>
        /// Maps RightId to the WordPress project id and LeftId to the WordPress category id. A
        /// target that is passed in keeps its Status and other fields, and only ProjectId,
        /// CategoryId and Timestamp are overwritten.
        /// </summary>
        internal WordPressProjectToCategory ConvertJalneLixToWordPress(EntityRelation entityRelation, WordPressProjectToCategory wordPressProjectToCategory = null)
        {
            // Only a newly built target gets the Active status; an existing target keeps the
            // status it already has.
            if (wordPressProjectToCategory == null)
            {
                wordPressProjectToCategory = new WordPressProjectToCategory
                {
                    Status = WordPressStatus.Active
                };
            }

            if (entityRelation == null)
            {
                throw new ApplicationException("JalneLix Object Null!");
            }

            var projectWPId = _wordPressProjectHeaderPairRepositoryService.GetExternalId(entityRelation.RightId);
            var categoryWPId = _wordPressCategoryHeaderPairRepositoryService.GetExternalId(entityRelation.LeftId);

            // A GetExternalId result of zero or below counts as no pair. For example, a project
            // pair of 12 with a missing category pair (0) still throws, and the target has not
            // been modified before the throw.
            if ((projectWPId <= 0) || (categoryWPId <= 0))
            {
                var message = "Cannot find the WP Pair Id: " + string.Format("Project WP Id: {0} and Category WP Id: {1}", entityRelation.RightId, entityRelation.LeftId);

                _log.LogError(GetType().Name + ":" + message);
                throw new ApplicationException(message);
            }

            wordPressProjectToCategory.ProjectId = projectWPId;
            wordPressProjectToCategory.CategoryId = categoryWPId;
            // The timestamp is the conversion time in UTC, not the time the source changed.
            wordPressProjectToCategory.Timestamp = DateTime.UtcNow;

            return wordPressProjectToCategory;
        }

        /// <summary>
        /// Builds or fills a relation whose left side is the project type (category) and right side
        /// is the project, the mirror of ConvertJalneLixToWordPress.
        /// </summary>
        public EntityRelation ConvertWordPressToJalneLix(WordPressProjectToCategory wordPressProjectToCategory, EntityRelation entityRelation = null)
        {
            // A new relation is typed as a Category to Project Link. A relation that is passed in
            // keeps its existing types and Type.
            if (entityRelation == null)
            {
                entityRelation = new EntityRelation
                {
                    LeftType = EntityType.Category,
                    RightType = EntityType.Project,
                    Type = EntityRelationType.Link
                };
            }

            var projectTypeId = _wordPressCategoryHeaderPairRepositoryService.GetJalneLixId(wordPressProjectToCategory.CategoryId);
            var projectid = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressProjectToCategory.ProjectId);

            // Guid.Empty from either lookup means the pair is missing. No ids are assigned before
            // this check, so a failed lookup leaves the relation unchanged.
            if ((projectTypeId == Guid.Empty) || (projectid == Guid.Empty))
            {
                var message = "Cannot find the WP Pair Id: " + string.Format("Project WP Id: {0}", wordPressProjectToCategory.ProjectId) + string.Format(" and Category WP Id: {0}", wordPressProjectToCategory.CategoryId);

                _log.LogError(GetType().Name + ":" + message);
                throw new ApplicationException(message);
            }

            entityRelation.LeftId = projectTypeId;
            entityRelation.RightId = projectid;

            return entityRelation;
        }

        /// <summary>
        /// The SyncConfig argument is not used in either direction.
        /// </summary>
        public override EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressProjectToCategory externalEntity, EntityRelation jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressProjectToCategory ConvertJalneLixToExternal(SyncConfig syncConfig, EntityRelation jalneLixEntity, WordPressProjectToCategory externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
}
