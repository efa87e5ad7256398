/*
 * Converts contact-to-project memberships between the business-side EntityRelation (project on the
 * left, contact on the right) and WordPressContactToProject, which refers to both ends by
 * WordPress ids. Each direction translates the two ids through the contact and project header-pair
 * repositories, and logs and throws when either end has no counterpart. The two overrides are the
 * SyncEntityConvertService entry points and do not pass SyncConfig on.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectConvertService :
        SyncEntityConvertService<long, EntityRelation, WordPressContactToProject>,
        IWordPressContactToProjectConvertService
    {
        /// <summary>
        /// Static logger named after the declaring type, which reflection finds from the static
        /// initializer.
        /// </summary>
        private static readonly ILogger __logger = AppLogger.CreateLogger(
            MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Maps contact ids between the business side (Guid) and WordPress (long); the project
        /// repository below does the same for projects.
        /// </summary>
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositotyService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositotyService;

        public WordPressContactToProjectConvertService(
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService,
            IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _wordPressContactHeaderPairRepositotyService = wordPressContactHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositotyService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// Builds or refreshes the WordPress record for a relation; a passed-in record is updated
        /// in place and returned.
        /// </summary>
        public WordPressContactToProject ConvertContactToProjectToWordPressContactToProject(
            EntityRelation entityRelation,
            WordPressContactToProject wordPressContactToProject = default)
        {
            // A null relation is rejected before any lookup.
            if (entityRelation == default)
            {
                throw new ApplicationException("Invalid Contact To Project!");
            }

            // RightId holds the contact and LeftId the project, the same sides
            // ConvertWordPressToJalneLix fills.
            long contactId = _wordPressContactHeaderPairRepositotyService.GetExternalId(entityRelation.RightId);
            long projectId = _wordPressProjectHeaderPairRepositotyService.GetExternalId(entityRelation.LeftId);
            // An id of zero or below means that end is not paired with WordPress yet, so the
            // membership cannot be written; for example a contact paired as 42 with an unpaired
            // project still throws.
            if (contactId <= 0 || projectId <= 0)
            {
                string message = "Not yet synced to WP!" +
                    string.Format("JalneLix\nContactId: {0}, ProjectId: {1}", entityRelation.RightId, entityRelation.LeftId);
                __logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // Only a newly created record gets Active status; a passed-in record keeps its status.
            if (wordPressContactToProject == default)
            {
                wordPressContactToProject = new WordPressContactToProject()
                {
                    Status = WordPressStatus.Active,
                };
            }

            wordPressContactToProject.ContactId = contactId;
            wordPressContactToProject.ProjectId = projectId;
            // Stamped with the current UTC time on every conversion, new or updated.
            wordPressContactToProject.Timestamp = DateTime.Now.ToUniversalTime();

            return wordPressContactToProject;
        }

        /// <summary>
        /// Reverse direction: a passed-in relation keeps its types and Type, and only its two ids
        /// are overwritten.
        /// </summary>
        public EntityRelation ConvertWordPressToJalneLix(
            WordPressContactToProject wordPressContactToProject,
            EntityRelation entityRelation = default)
        {
            if (entityRelation == default)
            {
                entityRelation = new EntityRelation()
                {
                    LeftType = EntityType.Project,
                    RightType = EntityType.Contact,
                    Type = EntityRelationType.Member
                };
            }

            // Guid.Empty back from either lookup marks a WordPress id with no business-side pair.
            Guid contactId = _wordPressContactHeaderPairRepositotyService.GetJalneLixId(wordPressContactToProject.ContactId);
            Guid projectId = _wordPressProjectHeaderPairRepositotyService.GetJalneLixId(wordPressContactToProject.ProjectId);
            if (projectId == Guid.Empty || contactId == Guid.Empty)
            {
                string message = "Not yet synced to WP!" +
                    string.Format("WordPress\nContactId: {0}", wordPressContactToProject.ContactId) +
                    string.Format(", ProjectId: {0}", wordPressContactToProject.ProjectId);
                __logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // Project goes left and contact right, matching the sides read in the forward
            // conversion.
            entityRelation.LeftId = projectId;
            entityRelation.RightId = contactId;

            return entityRelation;
        }

        override public EntityRelation ConvertExternalToJalneLix(
            SyncConfig syncConfig,
            WordPressContactToProject externalEntity,
            EntityRelation jalneLixEntity = default)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        override public WordPressContactToProject ConvertJalneLixToExternal(
            SyncConfig syncConfig,
            EntityRelation jalneLixEntity,
            WordPressContactToProject externalEntity = default)
        {
            return ConvertContactToProjectToWordPressContactToProject(jalneLixEntity, externalEntity);
        }
    }
}
